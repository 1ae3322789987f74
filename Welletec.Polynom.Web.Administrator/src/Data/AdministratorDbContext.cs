using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace Welletec.Polynom.Web.Administrator.Data;

/// <summary>
/// The administrator database: the administrators' accounts.
/// </summary>
public class AdministratorDbContext : IdentityUserContext<AdministratorUser>
{
    /// <summary>
    /// Creates the context with the given options.
    /// </summary>
    public AdministratorDbContext(DbContextOptions<AdministratorDbContext> options)
        : base(options)
    {
    }
}
