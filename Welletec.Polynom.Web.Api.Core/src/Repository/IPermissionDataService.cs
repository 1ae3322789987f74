/*
 * Declares permission operations on top of the base data service for IPermission: creation,
 * deletion by id, listing all or by login, reading a permission's items, and update through a
 * request.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The permission data service of one user's API context.
/// </summary>
public interface IPermissionDataService : IBaseDataService<IPermission>
{
    Task<IPermission> CreateAsync(CancellationToken cancellationToken = default);

    Task DeleteAsync(int permissionId, CancellationToken cancellationToken = default);

    Task<List<IPermission>> GetAllAsync(CancellationToken cancellationToken = default);

    Task<List<IPermission>> GetByLoginAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Has no Async suffix though it returns a Task, and needs the type id alongside the permission
    /// id.
    /// </summary>
    Task<List<IPermissionItem>> GetItemsById(int permissionId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<IPermission> UpdateAsync(IUpdatePermissionRequest request, CancellationToken cancellationToken = default);
}
