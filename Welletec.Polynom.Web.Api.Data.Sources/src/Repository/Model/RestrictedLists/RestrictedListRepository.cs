/*
 * Serves restricted lists from the session's object store to the web API: lookups by id or code,
 * paged searches, owner and role-item changes, and partial updates. Every public method runs its
 * work as a task. Reads query Session.Objects directly, while AddOwnerAsync, CreateAsync,
 * DeleteAsync, RemoveOwnerAsync, SetItemAsync, UpdateAsync and UpdateRoleItemAsync wrap their work
 * in Repository.Transaction on the same session. Objects are resolved from request identifiers,
 * and a missing one raises a DataNotFoundException. Results are converted to API models with the
 * To... extension methods inside the task, before they leave it.
 */
using Welletec.Plm.Validations;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.RestrictedLists;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.RestrictedLists;
using Welletec.Polynom.Web.Api.Data.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.RestrictedLists;

/// <summary>
/// Bound through its primary constructor to one ISession, which it hands to the base Repository;
/// every method works on that session's Objects or SecurityManager.
/// </summary>
public class RestrictedListRepository(ISession session) : Repository<IRestrictedList>(session), IRestrictedListRepository
{
    /// <summary>
    /// Resolves both the list and the owner before calling AddOwner, so a missing owner throws
    /// before the list is changed; the lookups and the change share one transaction.
    /// </summary>
    public async Task AddOwnerAsync(IAddOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                var list = Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier());

                if (list == null)
                    throw DataNotFoundException.RestrictedList();

                var owner = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier());

                if (owner == null)
                    throw DataNotFoundException.GroupPropertyOwner();

                list.AddOwner(owner);

            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<IRestrictedList> CreateAsync(CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // Creates the list with an empty name and a null second argument, and converts it
            // inside the transaction, so the caller gets the model of the new object.
            return Repository.Transaction(Session, () => Session.Objects.CreateRestrictedList("", null).ToRestrictedList());
        }, cancellationToken);
    }

    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                // The null-coalescing throw means Delete is reached only when a list with the
                // request's identifier exists.
                var restrictedList = Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier());

                (restrictedList ?? throw DataNotFoundException.RestrictedList()).Delete();
            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IRestrictedList>> GetAllAsync(IGetAllRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // The query stays lazy, so each Where only adds a step. Count and ToList each
            // enumerate it, so the store is read twice.
            var collection = Session.Objects.AllRestrictedLists.AsEnumerable();

            // Matching is a case-insensitive substring test, so filter "pump" matches a list named
            // "Main Pump List". A null or empty filter keeps every list.
            if (!string.IsNullOrEmpty(request.FilterString))
            {
                collection = collection.Where(x => x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase)).AsEnumerable();
            }

            int count = collection.Count();

            // Page numbers start at one, so PageNumber 3 with PageSize 10 skips 20 lists and takes
            // 10. If either value is zero or negative, paging is skipped and every matching list
            // is returned, yet the raw values still go into the result.
            if (request is not null && request.PageNumber > 0 && request.PageSize > 0)
            {
                collection = collection.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize);
            }

            // The total passed here is taken after the name filter and before paging, so it counts
            // every matching list, while the items are the filtered page.
            return new PaginatedList<IRestrictedList>(collection.Select(c => c.ToRestrictedList()).ToList(), count, request.PageNumber, request.PageSize);
        }, cancellationToken);
    }

    public async Task<IRestrictedList> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // A code lookup that finds nothing throws the same not-found exception as an id
            // lookup.
            return (Session.Objects.GetByCode<IRestrictedList>(request.Code) ?? throw DataNotFoundException.RestrictedList()).ToRestrictedList();
        }, cancellationToken);
    }

    public async Task<IRestrictedList> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            return (Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList()).ToRestrictedList();
        }, cancellationToken);
    }

    public async Task<List<IRestrictedListGroupPropertyOwnerItem>> GetByPropertyOwnerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // Only the owner's entries whose Value is true are returned. An owner with no enabled
            // entries yields an empty list, not an error.
            return (Session.Objects.Get<IGroupPropertyOwner>(request.ToApiIdentifier()) ?? throw DataNotFoundException.GroupPropertyOwner()).RestrictedListItems.Where(c => c.Value)
                .Select(c => c.ToRestrictedListGroupPropertyOwnerItem()).ToList();
        }, cancellationToken);
    }

    public async Task<IPaginatedList<IRestrictedList>> GetByUserAsync(IGetByUserRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            var collection = Session.Objects.AllRestrictedLists.AsEnumerable();
            // A list is visible to the current user only if one of the user's restricted-list
            // options refers to it; the match below compares ObjectId values.
            var optionsLists = Session.SecurityManager.CurrentUser.Options.AdditionalUserOptions.UserOptionsForRestrictedLists.AsEnumerable();

            if (!string.IsNullOrEmpty(request.FilterString))
            {
                collection = collection.Where(x => x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase)).AsEnumerable();
            }

            // The visibility filter runs before paging, so pages hold only visible lists.
            collection = collection.Where(c => optionsLists.Any(x => x.RestrictedList.ObjectId == c.ObjectId));
            // The count is the number of visible lists across all pages.
            int count = collection.Count();

            // Same one-based paging rule as GetAllAsync, applied to the visible lists only.
            if (request is not null && request.PageNumber > 0 && request.PageSize > 0)
            {
                collection = collection.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize);
            }

            var list = collection.Select(c => c.ToRestrictedList()).ToList();

            return new PaginatedList<IRestrictedList>(list, count, request.PageNumber, request.PageSize);
        }, cancellationToken);
    }

    public async Task<List<IIdentifiableObject>> GetOwnersAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // Uses Task.Run directly instead of the inherited Run, so the token only decides whether
        // the task starts; the lookup throws if the list does not exist.
        return await Task.Run(() =>
        {
            return (Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList()).Owners.Select(c => c.ToIdentifiableObject()).ToList();
        }, cancellationToken);
    }

    public async Task<IRestrictedListRole> GetRoleItemAsync(IGetRoleItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Looks up in two steps: the list must exist, then the role item is searched only
            // among that list's RestrictedListRoleItems by ObjectId. A role item that belongs to
            // another list is reported as not found.
            return ((Session.Objects.Get<IRestrictedList>(request.List.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList())
                .RestrictedListRoleItems.FirstOrDefault(c => c.ObjectId == request.RoleItem.ObjectId)
                ?? throw DataNotFoundException.RestrictedListRoleItem())
                .ToRestrictedListRoleItem();
        }, cancellationToken);
    }

    public async Task<List<IIdentifiableObject>> GetRoleItemsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Returns only the identifiers of the list's role items; GetRoleItemAsync gives the
            // full data for one of them.
            return (Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList())
                .RestrictedListRoleItems.Select(c => c.ToIdentifiableObject()).ToList();
        }, cancellationToken);
    }

    public async Task<List<IIdentifiableObject>> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Task.Run(() =>
        {
            // Converts each entry of the list's Statistic collection to a bare identifiable
            // object.
            return (Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList())
                .Statistic.Select(c => c.ToIdentifiableObject()).ToList();
        }, cancellationToken);
    }

    public async Task RemoveOwnerAsync(IRemoveOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Run(() =>
        {
            Repository.Transaction(Session, () =>
            {
                // Uses the same order as AddOwnerAsync: both objects are resolved and checked
                // before RemoveOwner changes anything.
                var list = Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier());

                if (list == null)
                    throw DataNotFoundException.RestrictedList();

                var owner = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier());

                if (owner == null)
                    throw DataNotFoundException.GroupPropertyOwner();

                list.RemoveOwner(owner);

            }, cancellationToken);
        }, cancellationToken);
    }

    public async Task<IRestrictedListGroupPropertyOwnerItem> SetItemAsync(ISetItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            return Repository.Transaction(Session, () =>
            {
                // The list and the owner are both required, and each missing object throws its own
                // not-found exception.
                var list = Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList();
                var owner = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier()) ?? throw DataNotFoundException.GroupPropertyOwner();
                // The entry that links this owner to this list is searched on the owner side. If
                // the pair has no entry, the list not-found exception is thrown.
                var collectItem = owner.RestrictedListItems.FirstOrDefault(c => c.RestrictedList == list) ?? throw DataNotFoundException.RestrictedList();

                // Value is optional. When it is omitted nothing is written, and the entry is
                // returned in its current state.
                if (request.Value.HasValue)
                    collectItem.Value = request.Value.Value;

                return collectItem.ToRestrictedListGroupPropertyOwnerItem();
            });
        }, cancellationToken);
    }

    public async Task<IRestrictedList> UpdateAsync(IUpdateRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            return Repository.Transaction(Session, () =>
            {
                // Each field below is written only when the request carries it, so omitted fields
                // keep their stored values. A request with only Name set renames the list and
                // leaves Description, Code and IsMandatory as they are.
                var restrictedList = Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList();

                if (request.Name.HasValue)
                    restrictedList.Name = request.Name.Value;

                // The description is changed through its Value property, not by replacing the
                // Description object.
                if (request.Description.HasValue)
                    restrictedList.Description.Value = request.Description.Value;

                if (request.Code.HasValue)
                    restrictedList.Code = request.Code.Value;

                if (request.IsMandatory.HasValue)
                    restrictedList.IsMandatory = request.IsMandatory.Value;

                return restrictedList.ToRestrictedList();
            });
        }, cancellationToken);
    }

    public async Task<IRestrictedListRole> UpdateRoleItemAsync(IUpdateRoleRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            return Repository.Transaction(Session, () =>
            {
                // Resolves the role item the same way as GetRoleItemAsync, but inside a
                // transaction, because it may change the item.
                var roleItem = (Session.Objects.Get<IRestrictedList>(request.ToApiIdentifier()) ?? throw DataNotFoundException.RestrictedList())
                    .RestrictedListRoleItems.FirstOrDefault(c => c.ObjectId == request.RoleItem.ObjectId)
                    ?? throw DataNotFoundException.RestrictedListRoleItem();

                // Value is only written when supplied. Either way the item is converted after the
                // change, so the returned model shows the stored state.
                if (request.Value.HasValue)
                    roleItem.Value = request.Value.Value;

                return roleItem.ToRestrictedListRoleItem();
            });
        }, cancellationToken);
    }
}
