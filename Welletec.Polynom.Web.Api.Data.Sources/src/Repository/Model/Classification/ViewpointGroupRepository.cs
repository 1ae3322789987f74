/*
 * Reads, creates, renames and deletes viewpoint groups in a session's object model and maps them
 * to web-API models through ViewpointGroupMapper. Single-object lookups delegate to the
 * LocateableObjectRepository base helpers and turn a null result into DataNotFoundException.
 * Child-list and statistics queries run their work inside Run against Session.Objects. Create and
 * update run inside Session.TransactionAsync, while delete looks the group up inside Run and then
 * opens a synchronous Session.Transaction. Statistics walk the group tree recursively, and every
 * level adds into one shared GroupStatistics instance.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using Welletec.Polynom.Web.Api.Data.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Data.Sources.Helpers.ApiObjectsInitializers;
using Welletec.Polynom.Web.Api.Data.Sources.Invalidation;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Linq;
using IViewpointGroup = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IViewpointGroup;
using ApiViewpointGroup = Welletec.Polynom.Api.IViewpointGroup;
using IViewpointCatalog = Welletec.Polynom.Api.IViewpointCatalog;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

/// <summary>
/// The session goes to the base repository, which exposes it as the Session property used by every
/// method here.
/// </summary>
public class ViewpointGroupRepository(ILogger<ViewpointGroupRepository> logger,
                                      ISession session) : LocateableObjectRepository<IViewpointGroup>(session), IViewpointGroupRepository {
    public ILogger<ViewpointGroupRepository> Logger { get; } = logger;

    /// <summary>
    /// A null from the identifier lookup becomes DataNotFoundException, so despite the nullable
    /// signature this method returns a group or throws.
    /// </summary>
    public override async Task<IViewpointGroup?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default) {
        var result = await GetByIdentifierAsync<ApiViewpointGroup>(request, source => ViewpointGroupMapper.ToViewpointGroup(source),
                                                                   cancellationToken);

        if (result is null) {
            throw DataNotFoundException.ViewpointGroup();
        }

        return result;
    }

    /// <summary>
    /// Same not-found rule as GetByIdAsync, but keyed by a uid string through the base class's
    /// generic uid lookup.
    /// </summary>
    public async Task<IViewpointGroup?> GetByUidAsync(string uid, CancellationToken cancellationToken = default) {
        var result = await GetByUidAsync<ApiViewpointGroup>(uid, source => ViewpointGroupMapper.ToViewpointGroup(source),
                                                            cancellationToken);

        if (result is null) {
            throw DataNotFoundException.ViewpointGroup();
        }

        return result;
    }

    /// <summary>
    /// Resolves a group by its location string; a missing object throws rather than returning null.
    /// </summary>
    public override async Task<IViewpointGroup?> GetByLocationAsync(string location, CancellationToken cancellationToken = default) {
        var result = await GetLocateableObjectAsync<ApiViewpointGroup>(location, source => ViewpointGroupMapper.ToViewpointGroup(source),
                                                                       cancellationToken);

        if (result is null) {
            throw DataNotFoundException.ViewpointGroup();
        }

        return result;
    }

    /// <summary>
    /// A missing parent group throws, but a parent whose child collection is null or empty yields
    /// an empty list. Otherwise each direct child is mapped in the parent's collection order;
    /// deeper descendants are not included.
    /// </summary>
    public async Task<List<IViewpointGroup>?> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default) {
        return await Run(() => {
            var parent = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
            if (parent is null) {
                throw DataNotFoundException.ViewpointGroup();
            }

            if (parent.ViewpointGroups is null || parent.ViewpointGroups.Count == 0) {
                return [];
            }

            return parent.ViewpointGroups.Select(i => i.ToViewpointGroup()).ToList();
        }, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Same shape as GetByGroupAsync, but the parent must be a viewpoint catalog, and a missing
    /// catalog throws the catalog-specific not-found exception.
    /// </summary>
    public async Task<List<IViewpointGroup>?> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default) {
        return await Run(() => {
            var parent = Session.Objects.Get<IViewpointCatalog>(request.ToApiIdentifier());
            if (parent is null) {
                throw DataNotFoundException.ViewpointCatalog();
            }

            if (parent.ViewpointGroups is null || parent.ViewpointGroups.Count == 0) {
                return [];
            }

            return parent.ViewpointGroups.Select(i => i.ToViewpointGroup()).ToList();
        }, cancellationToken: cancellationToken);
    }

    /// <summary>
    /// Depth-first walk that adds each descendant group's viewpoint count to AllObjectsCount and
    /// each visited group's direct child count to SubGroupsCount. Example: a root with children A
    /// (3 viewpoints, one child with 2) and B (1 viewpoint) adds 3+2+1=6 objects and 2+1+0+0=3
    /// subgroups.
    /// </summary>
    private static void FillSubGroupsInfo(ApiViewpointGroup viewpointGroup, GroupStatistics groupStatistics) {
        foreach (var subViewpointGroup in viewpointGroup.ViewpointGroups) {
            groupStatistics.AllObjectsCount += subViewpointGroup.Viewpoints.Count;
            FillSubGroupsInfo(subViewpointGroup, groupStatistics);
        }

        groupStatistics.SubGroupsCount += viewpointGroup.ViewpointGroups.Count;
    }

    public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default) {
        return await Run(() => {
            var viewpointGroup = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
            if (viewpointGroup is null) {
                throw DataNotFoundException.ViewpointGroup();
            }

            // GroupsCount and ObjectsCount cover only direct children. AllObjectsCount is seeded
            // with the root's own viewpoints because the recursion adds descendants only.
            var groupStatistics = new GroupStatistics {
                GroupsCount = viewpointGroup.ViewpointGroups.Count,
                ObjectsCount = viewpointGroup.Viewpoints.Count,

                AllObjectsCount = viewpointGroup.Viewpoints.Count
            };

            FillSubGroupsInfo(viewpointGroup, groupStatistics);

            return groupStatistics;
        }, cancellationToken: cancellationToken);
    }

    public async Task<IViewpointGroup> CreateAsync(ICreateViewpointGroupRequest request, CancellationToken cancellationToken = default) {
        return await Session.TransactionAsync(() => {
            // The parent is fetched untyped because it may be either a catalog or a group.
            var parent = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());
            if (parent is null) {
                throw new DataNotFoundException();
            }

            // The runtime type chooses the creation call, checking catalog before group; any other
            // object type throws InvalidType, and the new group is mapped inside the transaction.
            return parent switch {
                IViewpointCatalog catalog =>
                    ViewpointGroupMapper.ToViewpointGroup(catalog.CreateViewpointGroup(request.Name)),
                ApiViewpointGroup group =>
                    ViewpointGroupMapper.ToViewpointGroup(group.CreateViewpointGroup(request.Name)),
                _ => throw DataNotFoundException.InvalidType()
            };
        }, cancellationToken);
    }

    public async Task<IViewpointGroup> UpdateAsync(IUpdateViewpointGroupRequest request, CancellationToken cancellationToken = default) {
        return await Session.TransactionAsync(() => {
            // The identifier is built from ObjectId with an explicit ViewpointGroup type rather
            // than from a request conversion.
            var apiIdentifier = CreateApiIdentifier(request.ObjectId, IdentifiableObjectType.ViewpointGroup);
            var group = Session.Objects.Get<ApiViewpointGroup>(apiIdentifier) ?? throw DataNotFoundException.ViewpointGroup();
            // Each field is written only when the request carries a value, so omitted fields keep
            // their current values.
            if (request.Name.HasValue) {
                group.Name = request.Name.Value;
            }

            if (request.IconCode.HasValue) {
                group.IconCode = request.IconCode.Value;
            }

            if (request.Description.HasValue) {
                // The description is changed through its Value property; the description object
                // itself is kept.
                group.Description.Value = request.Description.Value;
            }

            // Mapping inside the transaction makes the returned model reflect the values just
            // assigned.
            return ViewpointGroupMapper.ToViewpointGroup(group);
        }, cancellationToken);
    }

    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default) {
        await Run(() => {
            var apiGroup = Session.Objects.Get<ApiViewpointGroup>(request.ToApiIdentifier());
            if (apiGroup is null) {
                throw DataNotFoundException.ViewpointGroup();
            }

            // The lookup and not-found check happen before this nested transaction, so only the
            // Delete call runs inside it.
            Session.Transaction(() => {
                apiGroup.Delete();
            }, cancellationToken);
        }, cancellationToken);
    }
}
