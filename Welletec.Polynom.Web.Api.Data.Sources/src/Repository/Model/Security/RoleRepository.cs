/*
 * Reads security roles from the session and converts them with RoleMapper.ToRole into web role
 * models. GetByUidAsync finds one role by its GUID string and throws DataNotFoundException when
 * the session has no such role. GetAllAsync maps every role the security manager lists and returns
 * an empty list when it lists none. Both run inside the base class's Run helper with the caller's
 * cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IRole = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IRole;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Security
{
    /// <inheritdoc cref="IRoleRepository" />
    public class RoleRepository : Repository<Welletec.Polynom.Web.Api.Data.Models.Security.Role>, IRoleRepository
    {
        /// <summary>
        /// Логгер.
        /// </summary>
        public ILogger<RoleRepository> Logger { get; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="session">Сессия.</param>
        public RoleRepository(ILogger<RoleRepository> logger, ISession session)
            : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc />
        public async Task<IRole> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Guid.Parse throws FormatException for text that is not a GUID and
                // ArgumentNullException for null, before any lookup is made.
                var guid = Guid.Parse(uid);
                var dbRole = Session.Objects.Get<Welletec.Polynom.Api.IRole>(guid);
                if (dbRole is null)
                {
                    throw new DataNotFoundException();
                }

                var role = RoleMapper.ToRole(dbRole);
                return role;
            }, cancellationToken: cancellationToken);
        }

        /// <inheritdoc />
        public async Task<List<IRole>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var roles = new List<IRole>();
                var apiRoles = Session.SecurityManager.AllRoles;
                // A null role collection gives an empty list rather than null, so callers can
                // enumerate the result without checking.
                if (apiRoles is null)
                {
                    return roles;
                }
                foreach (var role in apiRoles)
                {
                    var expose = RoleMapper.ToRole(role);
                    roles.Add(expose);
                }
                return roles;
            }, cancellationToken: cancellationToken);
        }
    }
}
