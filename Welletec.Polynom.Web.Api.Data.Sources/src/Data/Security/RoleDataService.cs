/*
 * Serves roles from the session's security manager as client role models. A role can be looked up
 * by API identifier or by GUID string, or all roles can be listed. Each method reads the shared
 * session synchronously and converts with ToRole.
 */
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using Welletec.Polynom.Web.Exceptions;
using IRole = Welletec.Polynom.Web.Api.Client.Interfaces.IRole;
using IPolynomRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Security;

/// <inheritdoc cref="IRoleDataService"/>
public class RoleDataService : BaseDataService<IRole>, IRoleDataService
{
    public RoleDataService(ILogger<RoleDataService> logger, ISession session)
        : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    ///     Логгер.
    /// </summary>
    public ILogger<RoleDataService> Logger { get; }

    /// <inheritdoc />
    public override async Task<IRole> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var role = await base.GetByIdentifierAsync<IPolynomRole>(request, role => role.ToRole(), cancellationToken);

        // A missing role reports the role-specific not-found error.
        return role ?? throw DataNotFoundException.Role();
    }

    /// <inheritdoc cref="GetByIdAsync(IGetByIdRequest, CancellationToken)" />
    public async Task<IRole> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // Guid.Parse throws on a null or malformed string, so bad input surfaces as a parse error
        // rather than as not-found.
        var guid = Guid.Parse(uid);

        var apiRole = Session.Objects.Get<IPolynomRole>(guid);
        // Unlike GetByIdAsync, an unknown GUID throws the generic DataNotFoundException rather
        // than DataNotFoundException.Role.
        if (apiRole is null)
            throw new DataNotFoundException();

        return apiRole.ToRole();
    }

    /// <inheritdoc />
    public async Task<List<IRole>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        var result = new List<IRole>();
        var roles = Session.SecurityManager.AllRoles;
        // A null role collection yields an empty list instead of an error.
        if (roles is not null)
        {
            foreach (var role in roles)
            {
                var item = role.ToRole();
                result.Add(item);
            }
        }

        return result;
    }
}
