using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace Welletec.Polynom.Web.Api.Identity.Data;

/// <summary>
/// The web server's identity database: its users, roles and refresh tokens.
/// </summary>
public class WebServerIdentityDbContext : IdentityDbContext<IdentityUser>
{
    public WebServerIdentityDbContext(DbContextOptions<WebServerIdentityDbContext> options)
        : base(options)
    {
    }

    public DbSet<RefreshToken> RefreshTokens { get; set; }
}
