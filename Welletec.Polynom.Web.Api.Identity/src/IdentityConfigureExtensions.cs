using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Identity.Data;
using Welletec.Polynom.Web.Api.Identity.Services;

namespace Welletec.Polynom.Web.Api.Identity;

public static class IdentityConfigureExtensions
{
    /// <summary>
    /// Registers the web server's users and roles over its identity database. Only the identity
    /// core is added: the server authenticates by bearer token, not by the identity cookie.
    /// </summary>
    public static void ConfigureIdentity(this IServiceCollection services)
    {
        services.AddIdentityCore<IdentityUser>()
            .AddRoles<IdentityRole>()
            .AddEntityFrameworkStores<WebServerIdentityDbContext>();
        services.AddScoped<SignInService>();
    }
}
