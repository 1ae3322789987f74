/*
 * Exposes viewpoint groups from the session's object store as client-facing group models. It can
 * look them up, list them, gather counts over them, and create, update or delete them. Every
 * lookup goes through the Session inherited from LocateableObjectDataService, and every returned
 * object is converted with ViewpointGroupMapper.ToViewpointGroup. A missing target raises a
 * DataNotFoundException instead of returning null. Creation and updates run inside
 * DataService.Transaction, while deletion is handed to DataService.BackgroundTransaction after the
 * group has been found.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

using Welletec.Polynom.Web.Api.Client.Interfaces;
using Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Api.Data.Reflection.Models.Classification;
using Api.Plugins.Contracts.Interfaces.Enums;
using Api.Plugins.Kernel;
using Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Exceptions;
using Microsoft.Extensions.Logging;
using IViewpointGroup = Welletec.Polynom.Web.Api.Client.Interfaces.IViewpointGroup;
using ApiViewpointGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointGroup;
using ApiViewpointCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog;

/// <summary>
/// The primary-constructor session is passed to the base class, and the methods below reach it as
/// Session.
/// </summary>
public class ViewpointGroupDataService(ILogger<ViewpointGroupDataService> logger, ISession session) : LocateableObjectDataService<IViewpointGroup>(session), IViewpointGroupDataService
{
    public ILogger<ViewpointGroupDataService> Logger { get; } = logger;

    /// <summary>
    /// Delegates the lookup and mapping to the base helper and turns a null result into a not-found
    /// exception, so callers never receive null despite the nullable return type.
    /// </summary>
    public override async Task<IViewpointGroup?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var group = await GetByIdentifierAsync<ApiViewpointGroup>(request, ViewpointGroupMapper.ToViewpointGroup, cancellationToken);
        if (group is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        return group;
    }

    /// <summary>
    /// Works like GetByIdAsync but resolves the group by its uid string through the base helper.
    /// </summary>
    public async Task<IViewpointGroup?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        var group = await GetByUidAsync<ApiViewpointGroup>(uid, ViewpointGroupMapper.ToViewpointGroup, cancellationToken);
        if (group is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        return group;
    }

    /// <summary>
    /// Resolves the group by a location path through the base locateable-object helper, with the
    /// same null-to-exception rule.
    /// </summary>
    public override async Task<IViewpointGroup?> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        var group = await GetLocateableObjectAsync<ApiViewpointGroup>(location, ViewpointGroupMapper.ToViewpointGroup, cancellationToken);
        if (group is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        return group;
    }

    /// <summary>
    /// Returns only the direct child groups of the requested group, not deeper descendants.
    /// </summary>
    public async Task<List<IViewpointGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Awaiting an already completed ValueTask continues at once, so the rest of this method
        // runs synchronously.
        await new ValueTask();

        var apiViewpointGroup = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
        if (apiViewpointGroup is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        // A child collection that is null or empty yields an empty list, while a missing parent
        // group throws.
        if (apiViewpointGroup.ViewpointGroups is null || apiViewpointGroup.ViewpointGroups.Count == 0)
        {
            return [];
        }

        return apiViewpointGroup.ViewpointGroups.Select(i => ViewpointGroupMapper.ToViewpointGroup(i))
                                .ToList();
    }

    /// <summary>
    /// Mirrors GetByGroupAsync, but the parent is a viewpoint catalog and a missing catalog raises
    /// the catalog-specific not-found exception.
    /// </summary>
    public async Task<List<IViewpointGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await new ValueTask();
        var apiViewpointCatalog = Session.Objects.Get<ApiViewpointCatalog>(request.ToApiIdentifier());
        if (apiViewpointCatalog is null)
        {
            throw DataNotFoundException.ViewpointCatalog();
        }

        if (apiViewpointCatalog.ViewpointGroups is null || apiViewpointCatalog.ViewpointGroups.Count == 0)
        {
            return new List<IViewpointGroup>();
        }
        
        return apiViewpointCatalog.ViewpointGroups.Select(i => ViewpointGroupMapper.ToViewpointGroup(i))
                                  .ToList();
    }

    /// <summary>
    /// Walks the group tree depth first. It adds each descendant group's viewpoint count to
    /// AllObjectsCount, and it adds each visited group's number of direct children to
    /// SubGroupsCount, so SubGroupsCount ends as the number of all descendant groups. Example: a
    /// root with two children, each having one child, gives 1 + 1 + 2 = 4.
    /// </summary>
    private static void FillSubGroupsInfo(ApiViewpointGroup apiViewpointGroup, GroupStatistics groupStatistics)
    {
        foreach (var apiGroup in apiViewpointGroup.ViewpointGroups)
        {
            groupStatistics.AllObjectsCount += apiGroup.Viewpoints.Count;
            FillSubGroupsInfo(apiGroup, groupStatistics);
        }

        // This runs after the loop, so nested groups are counted before their parent's direct
        // children are added.
        groupStatistics.SubGroupsCount += apiViewpointGroup.ViewpointGroups.Count;
    }

    /// <summary>
    /// GroupsCount and ObjectsCount describe only the requested group's direct contents.
    /// AllObjectsCount starts with the same direct viewpoint count and then grows through the
    /// recursive walk.
    /// </summary>
    public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await new ValueTask();

        var viewpointGroup = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
        if (viewpointGroup is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        var result = new GroupStatistics
        {
            GroupsCount = viewpointGroup.ViewpointGroups.Count,
            ObjectsCount = viewpointGroup.Viewpoints.Count,
            AllObjectsCount = viewpointGroup.Viewpoints.Count,
        };

        // FillSubGroupsInfo mutates result in place; it must run after the initializer so the
        // top-level viewpoints are already counted once.
        FillSubGroupsInfo(viewpointGroup, result);

        return result;
    }

    /// <summary>
    /// The parent may be either a viewpoint catalog or another viewpoint group, and the new group
    /// is created under it by name inside a transaction.
    /// </summary>
    public async Task<IViewpointGroup> CreateAsync(ICreateViewpointGroupRequest request, CancellationToken cancellationToken = default)
    {
        await new ValueTask();

        return DataService.Transaction(Session, () =>
                                               {
                                                   // The parent is fetched untyped, because its kind is
                                                   // only decided by the switch below.
                                                   var apiGroup = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());
                                                   if (apiGroup is null)
                                                   {
                                                       throw new DataNotFoundException();
                                                   }

                                                   ApiViewpointGroup? result;

                                                   switch (apiGroup)
                                                   {
                                                       // The first matching case wins, so a parent that
                                                       // matches both interfaces is treated as a catalog.
                                                       case ApiViewpointCatalog apiCatalog:
                                                           result = apiCatalog.CreateViewpointGroup(request.Name);
                                                           break;
                                                       case ApiViewpointGroup apiCommonGroup:
                                                           result = apiCommonGroup.CreateViewpointGroup(request.Name);
                                                           break;
                                                       default:
                                                           // Any other kind of object found under the parent
                                                           // identifier is rejected rather than used as a
                                                           // parent.
                                                           throw DataNotFoundException.InvalidType();
                                                   }

                                                   return ViewpointGroupMapper.ToViewpointGroup(result);
                                               });
    }

    /// <summary>
    /// Applies a partial update: only fields whose request value is present are written, and absent
    /// ones keep their stored values.
    /// </summary>
    public async Task<IViewpointGroup> UpdateAsync(IUpdateViewpointGroupRequest request, CancellationToken cancellationToken = default)
    {
        await new ValueTask();

        return DataService.Transaction(Session, () =>
                                               {
                                                   // The identifier is built from ObjectId with the
                                                   // ViewpointGroup type fixed, rather than taken from
                                                   // a typed request conversion.
                                                   var apiGroupId = PolynomApiExtensions.CreateApiIdentifier(request.ObjectId, IdentifiableObjectType.ViewpointGroup);
                                                   var apiGroup = Session.Objects.Get<ApiViewpointGroup>(apiGroupId);
                                                   if (apiGroup is null)
                                                   {
                                                       throw DataNotFoundException.ViewpointGroup();
                                                   }

                                                   if (request.Name.HasValue)
                                                   {
                                                       apiGroup.Name = request.Name.Value;
                                                   }

                                                   if (request.IconCode.HasValue)
                                                   {
                                                       apiGroup.IconCode = request.IconCode.Value;
                                                   }

                                                   if (request.Description.HasValue)
                                                   {
                                                       apiGroup.Description = request.Description.Value;
                                                   }

                                                   return ViewpointGroupMapper.ToViewpointGroup(apiGroup);
                                               });
    }

    /// <summary>
    /// The existence check runs before any background work, so a missing group fails at the caller
    /// instead of inside the background transaction.
    /// </summary>
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await new ValueTask();

        var apiGroup = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
        if (apiGroup is null)
        {
            throw DataNotFoundException.ViewpointGroup();
        }

        // The actual deletion runs through DataService.BackgroundTransaction, which receives the
        // caller's cancellation token.
        DataService.BackgroundTransaction(Session, () =>
                                                   {
                                                       apiGroup.Delete();
                                                   },
                                          cancellationToken);
    }
}
