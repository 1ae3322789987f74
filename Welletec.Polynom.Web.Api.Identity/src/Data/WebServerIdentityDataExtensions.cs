using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Env;

namespace Welletec.Polynom.Web.Api.Identity.Data;

public static class WebServerIdentityDataExtensions
{
    private const string DatabaseFileName = "WebServer.db";

    /// <summary>
    /// The SQLite database file in the server's data folder; the folder is created when missing.
    /// </summary>
    private static string ConnectionString =>
        $"Data Source={Path.Combine(WebServerEnvironment.DataPath.EnsureDirectory(true), DatabaseFileName)}";

    private static void UseWebServerDb(this DbContextOptionsBuilder builder) => builder.UseSqlite(ConnectionString);

    /// <summary>
    /// Creates the database and its tables when they do not exist yet; an existing database is
    /// left as it is. The command-line arguments are not read.
    /// </summary>
    public static void CreateDb(string[] args)
    {
        var builder = new DbContextOptionsBuilder<WebServerIdentityDbContext>();
        builder.UseWebServerDb();

        using var context = new WebServerIdentityDbContext(builder.Options);
        context.Database.EnsureCreated();
    }

    public static void AddWebServerDbContext(this IServiceCollection services)
    {
        services.AddDbContext<WebServerIdentityDbContext>(options => options.UseWebServerDb());
    }
}
