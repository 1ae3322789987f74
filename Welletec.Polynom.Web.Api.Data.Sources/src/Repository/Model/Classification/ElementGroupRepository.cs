/*
 * Reads, counts and changes element groups, which live under a catalog or under another group, and
 * maps them to API models with ElementGroupMapper.ToElementGroup. Read operations resolve an
 * IGroup or ICatalog from Session.Objects inside Run, and writes do the same inside
 * Repository.TransactionAsync. GetStatisticsAsync and the recursive FillSubGroupsInfo share one
 * GroupStatistics instance. The recursion adds the counts of nested groups onto the direct counts
 * that GetStatisticsAsync sets first. Missing objects raise DataNotFoundException variants rather
 * than returning null.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Models.Statistics;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    public class ElementGroupRepository : LocateableObjectRepository<IElementGroup>, IElementGroupRepository
    {
        public ILogger<ElementGroupRepository> Logger { get; }

        
        public ElementGroupRepository(ILogger<ElementGroupRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <summary>
        /// Resolves the group through the GetByIdentifierAsync extension; a null mapped result
        /// becomes the ElementGroup not-found exception.
        /// </summary>
        public override async Task<IElementGroup> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var group =  await this.GetByIdentifierAsync<IGroup>(request,
                            group => ElementGroupMapper.ToElementGroup(group),
                            cancellationToken);
            return group ?? throw DataNotFoundException.ElementGroup();
        }

        public async Task<IElementGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                // A malformed or null uid makes Guid.Parse throw before the session is queried.
                var g = Guid.Parse(uid);
                var group = Session.Objects.Get<IGroup>(g);

                if (group == null)
                {
                    throw new DataNotFoundException();
                }

                return ElementGroupMapper.ToElementGroup(group);

            }, cancellationToken);
        }

        /// <summary>
        /// Uses the base class location lookup; a location that resolves to nothing throws
        /// ElementGroup not-found.
        /// </summary>
        public override async Task<IElementGroup> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            var group = await GetLocateableObjectAsync<IGroup>(location: location,
                convert: group => ElementGroupMapper.ToElementGroup(group),
                cancellationToken: cancellationToken);

            return group ?? throw DataNotFoundException.ElementGroup();

        }

        /// <summary>
        /// Lists only the direct child groups of the given group; deeper descendants are not
        /// included.
        /// </summary>
        public async Task<List<IElementGroup>> GetByGroupAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

                if (group == null)
                {
                    throw DataNotFoundException.ElementGroup();
                }

                // A null collection and an empty one both give a new empty list, while a missing
                // parent group throws.
                if (group.Groups == null || group.Groups.Count == 0)
                {
                    return new List<IElementGroup>();
                }

                return group.Groups.Select(i => ElementGroupMapper.ToElementGroup(i)).ToList();
            }, cancellationToken);
        }

        /// <summary>
        /// Lists only the top-level groups of a catalog, with the same empty-list rule for a null
        /// or empty Groups collection.
        /// </summary>
        public async Task<List<IElementGroup>> GetByCatalogAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());

                if (catalog == null)
                {
                    throw DataNotFoundException.ElementCatalog();
                }

                if (catalog.Groups == null || catalog.Groups.Count == 0)
                {
                    return new List<IElementGroup>();
                }

                return catalog.Groups.Select(i => ElementGroupMapper.ToElementGroup(i)).ToList();
            }, cancellationToken);
        }

        public async Task<int> GetElementsCount(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

                if (group == null)
                {
                    throw new DataNotFoundException();
                }

                // Counts only elements directly in this group; elements in subgroups are counted
                // only by GetStatisticsAsync.
                return group.Elements.Count;
                
            }, cancellationToken);
        }

        /// <summary>
        /// Walks every descendant group depth first, adding each subgroup's element count to
        /// AllObjectsCount and each level's child count to SubGroupsCount. Example: if the root has
        /// subgroups A (3 elements, child C with 1) and B (0), AllObjectsCount gains 3+1+0 = 4 and
        /// SubGroupsCount gains 1+2 = 3, the total number of descendant groups. Recursion depth
        /// equals the nesting depth.
        /// </summary>
        private static void FillSubGroupsInfo(IGroup elementGroup, GroupStatistics groupStatistics)
        {
            foreach (var subGroup in elementGroup.Groups)
            {
                groupStatistics.AllObjectsCount += subGroup.Elements.Count;
                FillSubGroupsInfo(subGroup, groupStatistics);
            }

            // Adds this level's children after the loop, so every group in the tree adds its own
            // direct child count exactly once.
            groupStatistics.SubGroupsCount += elementGroup.Groups.Count;
        }

        public async Task<IGroupStatistics> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

                if (group == null)
                {
                    throw DataNotFoundException.ElementGroup();
                }

                // GroupsCount and ObjectsCount keep direct counts only, and AllObjectsCount is
                // seeded with the group's own elements so the recursion can add the nested ones.
                var groupStatistics = new GroupStatistics()
                {
                    GroupsCount = group.Groups.Count,
                    ObjectsCount = group.Elements.Count,
                    AllObjectsCount = group.Elements.Count
                };

                FillSubGroupsInfo(group, groupStatistics);
                return groupStatistics;

            }, cancellationToken);
        }

        public async Task<IElementGroup> CreateAsync(ICreateElementGroupRequest request, CancellationToken cancellationToken = default)
        {
            return await Repository.TransactionAsync(Session, () =>
            {
                // The untyped Get is used because the parent may be either a catalog or a group.
                var catalog = Session.Objects.Get(request.ParentGroup.ToApiIdentifier());

                if (catalog == null)
                {
                    throw new DataNotFoundException();
                }

                // Both parent kinds expose CreateGroup; any other object type resolved by the
                // identifier throws InvalidType.
                var group = catalog switch
                {
                    ICatalog i => i.CreateGroup(request.Name),
                    IGroup i => i.CreateGroup(request.Name),
                    _ => throw DataNotFoundException.InvalidType()
                };

                return ElementGroupMapper.ToElementGroup(group);

            }, cancellationToken);
        }

        /// <summary>
        /// Applies the same partial-update rule as for catalogs: only fields whose HasValue is true
        /// overwrite the group.
        /// </summary>
        public async Task<IElementGroup> UpdateAsync(IUpdateElementGroupRequest request, CancellationToken cancellationToken = default)
        {
            return await Repository.TransactionAsync(Session, () =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

                if (group == null)
                {
                    throw DataNotFoundException.ElementGroup();
                }

                if (request.Name.HasValue)
                {
                    group.Name = request.Name.Value;
                }

                if (request.Description.HasValue)
                {
                    // Sets the Value of the existing Description object rather than assigning a
                    // new one.
                    group.Description.Value = request.Description.Value;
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
            }, cancellationToken);
        }

        /// <summary>
        /// Resolves the group and deletes it in one TransactionAsync call, and throws ElementGroup
        /// not-found for an unknown identifier.
        /// </summary>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var group = Session.Objects.Get<IGroup>(request.ToApiIdentifier());

                if (group == null)
                {
                    throw DataNotFoundException.ElementGroup();
                }

                group.Delete();


            }, cancellationToken);
        }
    }
}
