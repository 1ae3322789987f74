/*
 * Reads and edits security permissions through the session's security manager and object store,
 * mapping API objects to web models with ToPermission and ToPermissionItem. Lookups by number
 * build an API identifier from the id and an object type, and a missing permission becomes
 * DataNotFoundException.Permission. Create, delete and update go through session transactions. The
 * list methods share SortPermissionsByName, and GetByLoginAsync keeps only the permissions granted
 * to the current user's roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Permissions;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IPermission = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IPermission;
using IPermissionItem = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IPermissionItem;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security
{
    /// <inheritdoc cref="IPermissionRepository" />
    public class PermissionRepository : BaseRepository<IPermission>, IPermissionRepository
    {
        private readonly ILogger<PermissionRepository> _logger;

        public PermissionRepository(ILogger<PermissionRepository> logger, ISession session) 
            : base(session)
        {
            _logger = logger;
        }

        /// <inheritdoc />
        public async Task<IPermission> CreateAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                return Session.Transaction(() =>
                {
                    // The permission starts with an empty name; UpdateAsync is the method here
                    // that can later set its Name, Description and Code.
                    var apiPermission = Session.SecurityManager.CreatePermission(string.Empty);
                    var permission = apiPermission.ToPermission();
                    return permission;
                });
            }, cancellationToken: cancellationToken);
        }
        /// <inheritdoc />
        public async Task DeleteAsync(int permissionId, CancellationToken cancellationToken = default)
        {
            await Run(() =>
            {
                // The type is fixed to IdentifiableObjectType.Permission here, while GetItemsById
                // takes it from the caller. The lookup happens before the transaction, so a
                // missing permission throws before any transaction is opened.
                var permission = Session.Objects.Get<Welletec.Polynom.Api.IPermission>(CreateApiIdentifier(permissionId,
                        IdentifiableObjectType.Permission)) ??
                    throw DataNotFoundException.Permission();

                Session.Transaction(() => permission.Delete());
            }, cancellationToken: cancellationToken);
        }

        /// <inheritdoc />
        public async Task<List<IPermission>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() => SortPermissionsByName(
                Session.SecurityManager.AllPermissions
                .Select(c => c.ToPermission()))
                .ToList(), cancellationToken: cancellationToken);
        }

        /// <inheritdoc />
        public override async Task<IPermission> GetByIdAsync(IGetByIdRequest request,
            CancellationToken cancellationToken = default)
        {
            // A null result from the shared identifier lookup is turned into the
            // permission-specific exception, so this method never returns null.
            var permission = await GetByIdentifierAsync<Welletec.Polynom.Api.IPermission>(request, source => source.ToPermission(),
                cancellationToken: cancellationToken);

            if (permission == null)
            {
                throw DataNotFoundException.Permission();
            }
            return permission;
        }

        /// <inheritdoc />
        public async Task<List<IPermission>> GetByLoginAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var user = Session.SecurityManager.CurrentUser;
                // A permission qualifies when at least one of its items belongs to one of the
                // user's roles and has Value true. Distinct runs on the API objects before
                // mapping, so several such items on one permission yield it once. Example: items
                // (RoleA, true) and (RoleB, true) on permission P, for a user holding both roles,
                // give P once.
                var permissionItems = Session.SecurityManager.AllPermissions
                    .SelectMany(c => c.PermissionItems)
                    .Where(c=>user.Roles.Contains(c.Role) && c.Value)
                    .Select(c=>c.Permission)
                    .Distinct()
                    .Select(c=>c.ToPermission());

                return SortPermissionsByName(permissionItems).ToList();
            }, cancellationToken: cancellationToken);
        }

        /// <inheritdoc />
        public async Task<List<IPermissionItem>> GetItemsById(int permissionId, IdentifiableObjectType typeId,
            CancellationToken cancellationToken = default)
        {
            return await Run(() =>
                {
                    // Here the object type comes from the caller rather than being fixed to
                    // Permission; the items are returned in ascending ObjectId order.
                    var permission = Session.Objects.Get<Welletec.Polynom.Api.IPermission>(CreateApiIdentifier(permissionId, typeId)) ??
                                     throw DataNotFoundException.Permission();
                    return permission.PermissionItems.Select(c => c.ToPermissionItem())
                        .OrderBy(c => c.ObjectId)
                        .ToList();
                },
                cancellationToken: cancellationToken);
        }


        /// <inheritdoc />
        public async Task<IPermission> UpdateAsync(IUpdatePermissionRequest request, CancellationToken cancellationToken = default)
        {
            // The lookup and every field change run inside one asynchronous transaction instead of
            // Run.
            return await Session.TransactionAsync(() =>
            {
                var permission = Session.Objects.Get<Welletec.Polynom.Api.IPermission>(request.ToApiIdentifier()) ??
                    throw DataNotFoundException.Permission();

                // Each field is optional: only values the request marks with HasValue are written,
                // and omitted fields keep their stored values.
                if (request.Name.HasValue)
                {
                    permission.Name = request.Name.Value;
                }
                if (request.Description.HasValue)
                {
                    permission.Description.Value = request.Description.Value;
                }
                if (request.Code.HasValue)
                {
                    permission.Code = request.Code.Value;
                }
                if (request.PermissionItems.HasValue)
                {
                    // Only stored items are edited. The loop walks the permission's existing items
                    // and looks up a request item with the same ObjectId, so request items without
                    // a stored counterpart are ignored and no items are added or removed.
                    var permissionItems = request.PermissionItems.Value.ToList();
                    foreach (var item in permission.PermissionItems)
                    {
                        var updatedPermissionItem = permissionItems
                            .FirstOrDefault(c => c.ObjectId == item.ObjectId);

                        if (updatedPermissionItem == null)
                        {
                            continue;
                        }
                        // A matching request item with a null Value leaves the stored value
                        // unchanged. For example, ObjectId 5 with true sets item 5 to true, while
                        // ObjectId 5 with null leaves it alone.
                        if (updatedPermissionItem.Value != null)
                        {
                            item.Value = updatedPermissionItem.Value.Value;
                        }
                    }
                }

                return permission.ToPermission();
            }, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Отсортировать список прав по имени,
        /// права кириллица - в конце списка.
        /// </summary>
        /// <param name="permissions">Список прав</param>
        /// <returns>Отсортированный список прав.</returns>
        private IEnumerable<IPermission> SortPermissionsByName(IEnumerable<IPermission> permissions)
        {
            // OrderBy sorts by name first. OrderByDescending on !isCyrillic then moves names
            // containing any Cyrillic letter to the end, and because LINQ ordering is stable, name
            // order is kept within each group. Example: 'Б', 'b', 'a' become 'a', 'b', 'Б'.
            var permsExtended = permissions
                .OrderBy(x => x.Name)
                .Select(x => new
                {
                    val = x,
                    isCyrillic = Regex.IsMatch(x.Name, @"\p{IsCyrillic}")
                })
                .OrderByDescending(x => !x.isCyrillic)
                .Select(x => x.val);
            return permsExtended;
        }
    }
}
