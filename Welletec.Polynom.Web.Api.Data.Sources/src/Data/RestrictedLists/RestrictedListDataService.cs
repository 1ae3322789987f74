/*
 * Exposes restricted lists from the MDM session object model as API models: reading them with name
 * filtering and paging, creating and editing them, and managing their owners, role items and
 * per-owner item values. Each method looks objects up through Session.Objects by the identifier
 * carried in the request and throws a DataNotFoundException when a lookup returns null. Writes run
 * inside the base class's Transaction or BackgroundTransaction helpers, while reads work on the
 * session directly. Every method is declared async but awaits only a completed task, so all the
 * work runs synchronously on the calling thread before the returned task completes.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;
using Welletec.Polynom.Web.Api.Data.Validation;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using ApiRestrictedList = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRestrictedList;
using IRestrictedList = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedList;
using IRestrictedListGroupPropertyOwnerItem = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedListGroupPropertyOwnerItem;
using IRestrictedListRole = Welletec.Polynom.Web.Api.Client.Interfaces.IRestrictedListRole;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.RestrictedLists;

/// <summary>
/// Сервис для работы с ограниченными списками
/// </summary>
public class RestrictedListDataService
    : DataService<IRestrictedList>, IRestrictedListDataService
{
    /// <summary>
    /// Конструктор сервиса
    /// </summary>
    /// <param name="session"> Сессия pdm </param>
    public RestrictedListDataService(ISession session) : base(session)
    {
    }

    /// <inheritdoc />
    public async Task AddOwnerAsync(IAddOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        // Awaiting an already completed task lets the method keep its async Task signature;
        // nothing after this point yields.
        await Task.CompletedTask;

        // The list and the owner are looked up inside the same transaction as the change, so a
        // missing object throws before AddOwner runs and nothing is changed.
        BackgroundTransaction(Session, () =>
        {
            var list = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                       ?? throw DataNotFoundException.RestrictedList();

            var item = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier())
                       ?? throw DataNotFoundException.GroupPropertyOwner();

            list.AddOwner(item);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IRestrictedList> CreateAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The cancellation token is not passed to Transaction here, unlike the
        // BackgroundTransaction calls. The created object is mapped inside the transaction, so the
        // returned model reflects the new list as created.
        var list = Transaction(Session, () =>
        {
            var apiCatalog = Session.Objects.CreateRestrictedList("");
            return apiCatalog.ToRestrictedList();
        });

        return list;
    }

    /// <inheritdoc />
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        BackgroundTransaction(Session, () =>
        {
            var list = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                       ?? throw DataNotFoundException.RestrictedList();

            list.Delete();
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<IRestrictedList>> GetAllAsync(IGetAllRestrictedListRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // AsEnumerable makes the filter, count and paging below run in memory over every
        // restricted list in the session.
        var all = Session.Objects.AllRestrictedLists.AsEnumerable();
        // A null or empty FilterString skips filtering. Otherwise a list is kept when its Name
        // contains the string, ignoring case under the invariant culture.
        if (!string.IsNullOrEmpty(request.FilterString))
            all = all.AsEnumerable().Where(x =>
                x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase));

        // The total is taken after the name filter is applied, so it counts only the lists that
        // match the filter.
        var count = all.Count();

        // Paging applies only when both values are positive, and PageNumber counts from 1. For
        // example, page 3 of size 10 skips 20 lists and takes the next 10. If either value is zero
        // or negative, every matching list is returned, and the raw request values are still
        // passed to PaginatedList.
        if (request is { PageNumber: > 0, PageSize: > 0 })
            all = all.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize);

        // Mapping happens after paging, so only the lists on the requested page are converted.
        var items = all.Select(c => c.ToRestrictedList()).ToList();

        return new PaginatedList<IRestrictedList>(items, count, request.PageNumber, request.PageSize);
    }

    /// <inheritdoc />
    public async Task<IRestrictedList> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The list is looked up by its code rather than by identifier.
        var restrictedList = Session.Objects.GetByCode<ApiRestrictedList>(request.Code)
                                   ?? throw DataNotFoundException.RestrictedList();

        return restrictedList.ToRestrictedList();
    }

    /// <inheritdoc />
    public async Task<IRestrictedList> GetByIdAsync(IGetByIdRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // A missing list here throws CatalogWithSecurity instead of the RestrictedList error that
        // the other lookups throw.
        var catalog = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                      ?? throw DataNotFoundException.CatalogWithSecurity();

        return catalog.ToRestrictedList();
    }

    /// <inheritdoc />
    public async Task<List<IRestrictedListGroupPropertyOwnerItem>> GetByPropertyOwnerAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var owner = Session.Objects.Get<IGroupPropertyOwner>(request.ToApiIdentifier())
                    ?? throw DataNotFoundException.GroupPropertyOwner();

        // Each item links this owner to one restricted list. The Select is lazy, so mapping and
        // the filter below run only when ToList enumerates them.
        var items = owner.RestrictedListItems
            .Select(c => RestrictedListGroupPropertyOwnerItemMapper.ToRestrictedListGroupPropertyOwnerItem(c));

        // Administrators get every item. Other users get only the items whose mapped Value is
        // true.
        if (!Session.SecurityManager.CurrentUser.IsAdministrator)
        {
            items = items.Where(item => item.Value);
        }

        return items.ToList();
    }

    /// <inheritdoc />
    public async Task<IPaginatedList<IRestrictedList>> GetByUserAsync(IGetByUserRestrictedListRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var all = Session.Objects.AllRestrictedLists.AsEnumerable();
        // Holds the current user's options entries for restricted lists; each one refers to a list
        // through its RestrictedList property.
        var optionsLists = Session.SecurityManager.CurrentUser.Options.AdditionalUserOptions.UserOptionsForRestrictedLists.AsEnumerable();

        if (!string.IsNullOrEmpty(request.FilterString))
            all = all.AsEnumerable().Where(x =>
                x.Name.Contains(request.FilterString, StringComparison.InvariantCultureIgnoreCase));

        // A list is kept only if one of the user's option entries points to it by ObjectId. Each
        // list scans the whole options sequence, and this check runs after the name filter.
        all = all.Where(c => optionsLists.Any(x => x.RestrictedList.ObjectId == c.ObjectId));

        // The count here is the number of matching lists across all pages.
        var count = all.Count();

        // Paging happens after the user's option filter above.
        if (request is { PageNumber: > 0, PageSize: > 0 })
            all = all.Skip((request.PageNumber - 1) * request.PageSize).Take(request.PageSize);

        // Only the lists on the requested page, or all matches when paging is off, are mapped to
        // API models.
        var items = all.Select(c => c.ToRestrictedList()).ToList();

        return new PaginatedList<IRestrictedList>(items, count, request.PageNumber, request.PageSize);
    }

    /// <inheritdoc />
    public async Task<List<IIdentifiableObject>> GetOwnersAsync(IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var restrictedList = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                               ?? throw DataNotFoundException.RestrictedList();

        // Each owner is returned only as an identifiable object, not as a full model.
        return restrictedList.Owners.Select(c => c.ToIdentifiableObject()).ToList();
    }

    /// <inheritdoc />
    public async Task<IRestrictedListRole> GetRoleItemAsync(IGetRoleItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The list comes from request.List and the role item from request.RoleItem, so both must
        // be set on the request.
        var restrictedList = Session.Objects.Get<ApiRestrictedList>(request.List.ToApiIdentifier())
                             ?? throw DataNotFoundException.RestrictedList();

        // The role item must belong to this list. It is matched by ObjectId among the list's own
        // role items, so an id from another list raises the not-found error.
        var item = restrictedList.RestrictedListRoleItems
                       .FirstOrDefault(c => c.ObjectId == request.RoleItem.ObjectId)
                   ?? throw DataNotFoundException.RestrictedListRoleItem();

        return item.ToRestrictedListRoleItem();
    }

    /// <inheritdoc />
    public async Task<List<IIdentifiableObject>> GetRoleItemsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var restrictedList = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                             ?? throw DataNotFoundException.RestrictedList();

        // Role items are returned as bare identifiable objects; GetRoleItemAsync returns the full
        // model for one item.
        return restrictedList.RestrictedListRoleItems.Select(c => c.ToIdentifiableObject()).ToList();
    }

    /// <inheritdoc />
    public async Task<List<IIdentifiableObject>> GetStatisticsAsync(
        IIdentifierRequest request,
        CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var restrictedList = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                       ?? throw DataNotFoundException.RestrictedList();

        // Each entry in the list's Statistic collection is reduced to an identifiable object.
        return restrictedList.Statistic.Select(c => c.ToIdentifiableObject()).ToList();
    }

    /// <inheritdoc />
    public async Task RemoveOwnerAsync(IRemoveOwnerRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Runs the same lookups as AddOwnerAsync; a missing list or owner throws before
        // RemoveOwner is called.
        BackgroundTransaction(Session, () =>
        {
            var list = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier());
            if (list == null)
                throw DataNotFoundException.RestrictedList();

            var item = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier())
                       ?? throw DataNotFoundException.GroupPropertyOwner();

            list.RemoveOwner(item);
        }, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<IRestrictedListGroupPropertyOwnerItem> SetItemAsync(ISetItemRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var item = Transaction(Session, () =>
        {
            var apiList = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                          ?? throw DataNotFoundException.RestrictedList();

            var owner = Session.Objects.Get<IGroupPropertyOwner>(request.Owner.ToApiIdentifier())
                        ?? throw DataNotFoundException.GroupPropertyOwner();

            // The owner's item for this list is found with ==, which on these interface types
            // compares references. If the owner has no item for the list, the RestrictedList
            // not-found error is thrown, the same error as for a missing list.
            var restrictedListItem = owner.RestrictedListItems
                                         .FirstOrDefault(c => c.RestrictedList == apiList)
                                     ?? throw DataNotFoundException.RestrictedList();

            // When Value is not given, nothing is changed and the item is returned as it currently
            // is.
            if (request.Value.HasValue)
            {
                restrictedListItem.Value = request.Value.Value;
            }

            return restrictedListItem.ToRestrictedListGroupPropertyOwnerItem();
        });

        return item;
    }

    /// <inheritdoc />
    public async Task<IRestrictedList> UpdateAsync(IUpdateRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var item = Transaction(Session, () =>
        {
            var apiCatalog = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                             ?? throw DataNotFoundException.RestrictedList();

            // Only the fields whose optional value is present are assigned, so a request that
            // carries just Name leaves Description, Code and IsMandatory unchanged.
            if (request.Name.HasValue)
                apiCatalog.Name = request.Name.Value;

            if (request.Description.HasValue)
                apiCatalog.Description = request.Description.Value;

            if (request.Code.HasValue)
                apiCatalog.Code = request.Code.Value;

            if (request.IsMandatory.HasValue)
                apiCatalog.IsMandatory = request.IsMandatory.Value;


            // The list is mapped inside the transaction, so the result shows the values just
            // assigned.
            return apiCatalog.ToRestrictedList();
        });

        return item;
    }

    /// <inheritdoc />
    public async Task<IRestrictedListRole> UpdateRoleItemAsync(IUpdateRoleRestrictedListRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var item = Transaction(Session, () =>
        {
            var restrictedList = Session.Objects.Get<ApiRestrictedList>(request.ToApiIdentifier())
                                 ?? throw DataNotFoundException.RestrictedList();

            // As in GetRoleItemAsync, the role item is matched by ObjectId within this list only.
            var restrictedListItem = restrictedList.RestrictedListRoleItems
                                         .FirstOrDefault(c => c.ObjectId == request.RoleItem.ObjectId)
                                     ?? throw DataNotFoundException.RestrictedListRoleItem();

            // Without a Value the role item is left unchanged, and its current state is returned.
            if (request.Value.HasValue)
            {
                restrictedListItem.Value = request.Value.Value;
            }

            return restrictedListItem.ToRestrictedListRoleItem();
        });

        return item;
    }
}
