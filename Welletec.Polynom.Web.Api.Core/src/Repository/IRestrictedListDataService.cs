/*
 * Declares restricted list operations: creation, update and deletion, paged listing of all lists
 * or a user's lists, lookup by code or id, and management of a list's owners, role items and group
 * property owner items. Nearly every call takes one request object; only CreateAsync takes no
 * arguments besides the token.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The restricted list data service of one user's API context.
/// </summary>
public interface IRestrictedListDataService : IDataService
{
    Task AddOwnerAsync(IAddOwnerRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedList> CreateAsync(CancellationToken cancellationToken = default);

    Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// This and GetByUserAsync return paginated lists, while the other list-returning calls here
    /// return a plain List.
    /// </summary>
    Task<IPaginatedList<IRestrictedList>> GetAllAsync(IGetAllRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedList> GetByCodeAsync(IGetByCodeRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedList> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<List<IRestrictedListGroupPropertyOwnerItem>> GetByPropertyOwnerAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<IPaginatedList<IRestrictedList>> GetByUserAsync(IGetByUserRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<List<IIdentifiableObject>> GetOwnersAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Reads one role item through its own request type, while GetRoleItemsAsync lists them as
    /// identifiable objects and UpdateRoleItemAsync returns an IRestrictedListRole.
    /// </summary>
    Task<IRestrictedListRole> GetRoleItemAsync(IGetRoleItemRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<List<IIdentifiableObject>> GetRoleItemsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns identifiable objects, the same shape as the owner and role-item lists.
    /// </summary>
    Task<List<IIdentifiableObject>> GetStatisticsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task RemoveOwnerAsync(IRemoveOwnerRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedListGroupPropertyOwnerItem> SetItemAsync(ISetItemRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedList> UpdateAsync(IUpdateRestrictedListRequest request, CancellationToken cancellationToken = default);

    Task<IRestrictedListRole> UpdateRoleItemAsync(IUpdateRoleRestrictedListRequest request, CancellationToken cancellationToken = default);
}
