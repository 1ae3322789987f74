using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Administrator.Data;

namespace Welletec.Polynom.Web.Administrator.Api;

/// <summary>
/// The administrator's API: its controllers are in this assembly, which the server adds as an
/// application part.
/// </summary>
public static class AdministratorApiExtensions
{
    /// <summary>
    /// Registers the administrators' accounts over the administrator database.
    /// </summary>
    public static void ConfigureAdministratorApi(this IServiceCollection services)
    {
        services.AddIdentityCore<AdministratorUser>()
            .AddEntityFrameworkStores<AdministratorDbContext>();
    }
}
