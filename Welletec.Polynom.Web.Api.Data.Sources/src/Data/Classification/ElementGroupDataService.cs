/*
 * Reads, counts, creates, updates and deletes element groups kept in the session's object store,
 * and maps each stored IGroup to an IElementGroup through ElementGroupMapper before returning it.
 * Lookups go through Session.Objects by an identifier built from the request, by a parsed Guid, or
 * by location through base-class helpers. A missing object raises DataNotFoundException. Writes
 * run inside DataService.Transaction on the same Session. The statistics method walks the subgroup
 * tree recursively and adds into one shared GroupStatistics instance.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Репозиторий для описателей групп
/// </summary>
public class ElementGroupDataService : LocateableObjectDataService<IElementGroup>,
    IElementGroupDataService
{
    public ILogger<ElementGroupDataService> Logger { get; }

    public ElementGroupDataService(ILogger<ElementGroupDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    public override async Task<IElementGroup> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var group = await GetByIdentifierAsync<IGroup>(request, ElementGroupMapper.ToElementGroup, cancellationToken);
        // The base helper yields null when nothing matches, and that null is turned into the
        // group-specific not-found exception here.
        return group ?? throw DataNotFoundException.ElementGroup();
    }

    public async Task<IElementGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws on a string that is not a GUID before any lookup happens, and a
        // missing group raises the plain DataNotFoundException rather than the ElementGroup
        // variant.
        var group = Session.Objects.Get<IGroup>(Guid.Parse(uid));
        if (group == null)
        {
            throw new DataNotFoundException();
        }

        return ElementGroupMapper.ToElementGroup(group);
    }

    public override async Task<IElementGroup> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        var group = await GetLocateableObjectAsync<IGroup>(location, ElementGroupMapper.ToElementGroup, cancellationToken);
        return group ?? throw DataNotFoundException.ElementGroup();
    }

    public async Task<List<IElementGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (group == null)
        {
            throw DataNotFoundException.ElementGroup();
        }

        // A null or empty subgroup collection returns an empty list, not an error, and only direct
        // children are mapped.
        if (group.Groups == null || group.Groups.Count == 0)
        {
            return new List<IElementGroup>();
        }

        return group.Groups.Select(apiI => ElementGroupMapper.ToElementGroup(apiI)).ToList();
    }

    public async Task<List<IElementGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());
        if (catalog == null)
        {
            throw DataNotFoundException.ElementCatalog();
        }

        // Same shape as the group case, but the parent is a catalog and the not-found exception is
        // the catalog variant.
        if (catalog.Groups == null || catalog.Groups.Count == 0)
        {
            return new List<IElementGroup>();
        }

        return catalog.Groups.Select(apiI => ElementGroupMapper.ToElementGroup(apiI)).ToList();
    }

    public async Task<int> GetElementsCount(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (group == null)
        {
            throw new DataNotFoundException();
        }

        // Counts only elements directly in this group; elements in subgroups are not included
        // here, unlike AllObjectsCount in the statistics.
        return group.Elements.Count;
    }

    /// <summary>
    /// Depth-first walk in which each subgroup adds its own element count to AllObjectsCount, and
    /// each level then adds its direct child count to SubGroupsCount, so the totals cover all
    /// descendants. Example: root has A (2 elements) and B (0), and A has C (5). AllObjectsCount
    /// gains 2+5+0, and SubGroupsCount becomes 2+1+0+0 = 3.
    /// </summary>
    private static void FillSubGroupsInfo(IGroup apiElementGroup, GroupStatistics groupStatistics)
    {
        foreach (var subGroup in apiElementGroup.Groups)
        {
            groupStatistics.AllObjectsCount += subGroup.Elements.Count;
            FillSubGroupsInfo(subGroup, groupStatistics);
        }

        groupStatistics.SubGroupsCount += apiElementGroup.Groups.Count;
    }

    public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
        if (group == null)
        {
            throw DataNotFoundException.ElementGroup();
        }

        // GroupsCount keeps only direct children, while SubGroupsCount counts all descendants.
        // AllObjectsCount is seeded with the group's own elements because the recursion adds only
        // descendants.
        var groupStatistics = new GroupStatistics
        {
            GroupsCount = group.Groups.Count,
            ObjectsCount = group.Elements.Count,
            AllObjectsCount = group.Elements.Count
        };

        // Has to run after the initializer, since it adds onto the seeded counts instead of
        // setting them.
        FillSubGroupsInfo(group, groupStatistics);

        return groupStatistics;
    }

    public async Task<IElementGroup> CreateAsync(ICreateElementGroupRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        return DataService.Transaction(Session, () =>
        {
            // Fetched without a type argument so the parent can be either a catalog or a group;
            // both expose CreateGroup.
            var parent = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());
            if (parent == null)
            {
                throw new DataNotFoundException();
            }

            IGroup newGrp;
            if (parent is ICatalog catalog)
            {
                newGrp = catalog.CreateGroup(request.Name);
            }
            else if (parent is IGroup group)
            {
                newGrp = group.CreateGroup(request.Name);
            }
            else
            {
                // A parent of any other type ends creation with an exception raised inside the
                // transaction delegate.
                throw DataNotFoundException.InvalidType();
            }

            return ElementGroupMapper.ToElementGroup(newGrp);
        });
    }

    public async Task<IElementGroup> UpdateAsync(IUpdateElementGroupRequest request, CancellationToken cancellationToken = default)
    {
        return DataService.Transaction(Session, () =>
        {
            var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
            if (group == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            // Each field is written only when its HasValue is set, so a request can change any
            // subset and leave the other stored values as they are.
            if (request.Name.HasValue)
            {
                group.Name = request.Name.Value;
            }

            if (request.Description.HasValue)
            {
                group.Description = request.Description.Value; 
            }

            if (request.IconCode.HasValue)
            {
                group.IconCode = request.IconCode.Value; 
            }

            if (request.IsEntry.HasValue)
            {
                group.IsEntry = request.IsEntry.Value; 
            }

            return ElementGroupMapper.ToElementGroup(group);
        });
    }

    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        DataService.Transaction(Session, () =>
        {
            // The group must exist before Delete is called; a missing one throws inside the
            // transaction and nothing is deleted.
            var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());
            if (group == null)
            {
                throw DataNotFoundException.ElementGroup();
            }

            group.Delete();
        });
    }
}
