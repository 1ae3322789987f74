/*
 * Reads and changes permissions through the session's security manager and converts them to client
 * models. Create, update and delete go through the DataService transaction helpers on the shared
 * session, while reads query the session directly. The lists from GetAllAsync and GetByLoginAsync
 * are ordered by SortPermissionsByName, and a missing permission is reported with
 * DataNotFoundException.Permission.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Permissions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;
using IPermission = Welletec.Polynom.Web.Api.Client.Interfaces.IPermission;
using IPermissionItem = Welletec.Polynom.Web.Api.Client.Interfaces.IPermissionItem;
using IPolynomPermission = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermission;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security;

/// <inheritdoc cref="IPermissionDataService"/>
public class PermissionDataService : BaseDataService<IPermission>, IPermissionDataService
{
    private readonly ILogger<PermissionDataService> _logger;

    public PermissionDataService(ILogger<PermissionDataService> logger, ISession session)
        : base(session)
    {
        _logger = logger;
    }

    /// <inheritdoc/>
    public async Task<IPermission> CreateAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        return DataService.Transaction(Session, () => Session.SecurityManager.CreatePermission(null).ToPermission());
    }

    /// <inheritdoc/>
    public async Task DeleteAsync(int permissionId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The lookup runs before the background transaction, so an unknown identifier throws here,
        // synchronously, and not inside the deletion.
        var targetPermission = Session.Objects.Get<IPolynomPermission>(permissionId.CreateApiIdentifier(IdentifiableObjectType.Permission)) ?? throw DataNotFoundException.Permission();
        DataService.BackgroundTransaction(Session, targetPermission.Delete, cancellationToken);
    }

    /// <inheritdoc/>
    public async Task<List<IPermission>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var permissions = Session.SecurityManager.AllPermissions
            .Select(c => c.ToPermission());

        // Name ordering works because OrderBy is stable. The later OrderByDescending on the Latin
        // flag puts non-Cyrillic names first and keeps the alphabetical order within each group,
        // so Beta, Альфа, Alpha becomes Alpha, Beta, Альфа. A name with any Cyrillic letter counts
        // as Cyrillic.
        return SortPermissionsByName(permissions)
            .ToList();
    }

    /// <inheritdoc />
    public override async Task<IPermission> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var result = await base.GetByIdentifierAsync<IPolynomPermission>(request, permission => permission.ToPermission(), cancellationToken)
            ?? throw DataNotFoundException.Permission();

        return result;
    }

    /// <inheritdoc />
    public async Task<List<IPermission>> GetByLoginAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var user = Session.SecurityManager.CurrentUser;
        // Keeps each permission that has at least one item set to true for a role the current user
        // holds. Distinct collapses a permission reached through several such roles into one
        // entry.
        var permissions = Session.SecurityManager.AllPermissions
            .SelectMany(c => c.PermissionItems)
            .Where(c => user.Roles.Contains(c.Role) && c.Value)
            .Select(c => c.Permission)
            .Distinct()
            .Select(c => c.ToPermission());

        return SortPermissionsByName(permissions)
            .ToList();
    }

    /// <inheritdoc/>
    public async Task<List<IPermissionItem>> GetItemsById(int permissionId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Builds the identifier from the caller's typeId. When no object is found, the
        // null-conditional chain yields null and the coalesce throws not-found. The items come
        // back ordered by ObjectId.
        return Session.Objects.Get<IPolynomPermission>(permissionId.CreateApiIdentifier(typeId))?
            .PermissionItems.Select(c => c.ToPermissionItem())
            .OrderBy(c => c.ObjectId)
            .ToList()

            ?? throw DataNotFoundException.Permission();
    }

    /// <inheritdoc/>
    public async Task<IPermission> UpdateAsync(IUpdatePermissionRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // All field changes happen inside one transaction on the session, and the not-found check
        // inside it throws before any field is touched.
        var result = DataService.Transaction(Session, () =>
        {
            var permission = Session.Objects.Get<IPolynomPermission>(request.ToApiIdentifier()) ?? throw DataNotFoundException.Permission();

            // Each field is optional: only the values the request carries are written, and the
            // rest keep their stored values.
            if (request.Name.HasValue)
                permission.Name = request.Name.Value;

            if (request.Description.HasValue)
                permission.Description = request.Description.Value;

            if (request.Code.HasValue)
                permission.Code = request.Code.Value;

            if (request.PermissionItems.HasValue)
            {
                var items = request.PermissionItems.Value.ToList();
                // Walks the stored items rather than the request's, so request items without a
                // matching ObjectId are ignored and no item is added or removed. If the request
                // repeats an ObjectId, the first one wins.
                foreach (var item in permission.PermissionItems)
                {
                    var requestItem = items.FirstOrDefault(c => c.ObjectId == item.ObjectId);
                    if (requestItem is not null)
                    {
                        if (requestItem.Value.HasValue)
                            item.Value = requestItem.Value.Value;
                    }
                }
            }

            return permission.ToPermission();
        });

        return result;
    }

    /// <summary>
    ///     Сортирует права по имени:
    ///     сначала права с именем на латинице,
    ///     потом права с именем на кириллице.
    /// </summary>
    /// <param name="permissions">
    ///     Права.
    /// </param>
    /// <returns>
    ///     Сортированные права.
    /// </returns>
    private IEnumerable<IPermission> SortPermissionsByName(IEnumerable<IPermission> permissions) => permissions
        .Select(x => new { val = x, isCyrillic = Regex.IsMatch(x.Name, @"\p{IsCyrillic}") })
        .OrderBy(x => x.val.Name)
        .OrderByDescending(x => !x.isCyrillic)
        .Select(x => x.val);
}
