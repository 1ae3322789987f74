using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Env;

namespace Welletec.Polynom.Web.Administrator.Data;

/// <summary>
/// The administrator database: where it is, its creation and its registration.
/// </summary>
public static class AdministratorIdentityDataExtensions
{
    private const string DatabaseFileName = "Administrator.db";

    /// <summary>
    /// The SQLite database file in the server's data folder; the folder is created when missing.
    /// </summary>
    private static string ConnectionString =>
        $"Data Source={Path.Combine(WebServerEnvironment.DataPath.EnsureDirectory(true), DatabaseFileName)}";

    private static void UseAdministratorDb(this DbContextOptionsBuilder builder) => builder.UseSqlite(ConnectionString);

    /// <summary>
    /// Creates the database and its tables when they do not exist yet; an existing database is
    /// left as it is. The command-line arguments are not read.
    /// </summary>
    public static void CreateDb(string[] args)
    {
        var builder = new DbContextOptionsBuilder<AdministratorDbContext>();
        builder.UseAdministratorDb();

        using var context = new AdministratorDbContext(builder.Options);
        context.Database.EnsureCreated();
    }

    /// <summary>
    /// Registers the administrator database context.
    /// </summary>
    public static void AddWebAdministratorDbContext(this IServiceCollection services)
    {
        services.AddDbContext<AdministratorDbContext>(options => options.UseAdministratorDb());
    }
}
