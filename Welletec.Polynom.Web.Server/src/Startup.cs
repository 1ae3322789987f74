/*
 * Defines the web application's services and request pipeline for the generic host built in
 * Program. ConfigureServices registers the server's own modules (configuration, SSO, Swagger,
 * versioned controllers, the worker, administrator and API modules, and both identity databases)
 * alongside framework features such as CORS, routing, authentication, SignalR and health checks.
 * Configure then arranges middleware, and that order decides which stages each request passes
 * through. Error handling comes first, and routing, authentication, authorization and endpoint
 * mapping follow the order ASP.NET Core requires.
 */
using Welletec.Polynom.Web.Log;
using Welletec.Polynom.Web.Server.Configure;
using Welletec.Polynom.Web.Server.Middlewares.ErrorHandler;
using Welletec.Polynom.Web.Sso;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Administrator.Api;
using Welletec.Polynom.Web.Administrator.Data;
using Welletec.Polynom.Web.Api.Data.Sources;
using Welletec.Polynom.Web.Api.Identity;
using Welletec.Polynom.Web.Api.Identity.Data;
using Welletec.Polynom.Web.Api.Worker;
using Asp.Versioning.ApiExplorer;

namespace Welletec.Polynom.Web.Server;

public class Startup
{
    private readonly ILogger _logger;

    public Startup(IConfiguration configuration, IWebHostEnvironment webHostEnvironment)
    {
        Configuration = configuration;
        WebHostEnvironment = webHostEnvironment;
        // The logger comes from the static Logger rather than the container and is handed to the
        // SSO and authentication setup, which take it as an argument.
        _logger = Logger.GetLogger<Startup>();
    }

    private IWebHostEnvironment WebHostEnvironment { get; }

    private IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        services.AddServerConf();

        services.AddHttpClient();

        services.AddHttpContextAccessor();
        services.AddServices();
        services.AddSsoServices(Configuration, _logger);

        services.ConfigureSwagger();

        services.Configure<Microsoft.AspNetCore.Mvc.ApiBehaviorOptions>(options =>
        {
            // Отключаем автоматическую проверку ModelState, чтобы иметь возможность проверять ее вручную в контроллере.
            options.SuppressModelStateInvalidFilter = true;
        });

        services.ConfigureControllers();

        services.ConfigureApiVersioning();

        services.AddWorker();

        services.ConfigureAdministratorApi();
        services.AddWebAdministratorDbContext();

        services.ConfigurePolynomApi();

        services.AddWebServerDbContext();
        services.ConfigureIdentity();

        services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();

        services.ConfigureCors();

        services.ConfigureForwardedHeaders();

        // Generated URLs are lowercased, so a link to action GetAll on controller Users becomes
        // /users/getall. Query strings in generated links are lowercased as well.
        services.AddRouting(options =>
        {
            options.LowercaseUrls = true;
            options.LowercaseQueryStrings = true;
        });

        services.ConfigureAuthentication(Configuration, _logger);

        services.ConfigureSignalR();

        services.ConfigureHealthCheck();
    }

    /// <summary>
    /// The provider supplies the API version descriptions that are passed to the Swagger UI setup.
    /// </summary>
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IApiVersionDescriptionProvider provider)
    {
        // Placed first so it sees exceptions thrown by every middleware and endpoint registered
        // after it.
        app.UseMiddleware<ErrorHandlerMiddleware>();

        // Outside Development, forwarded headers are applied before HTTPS redirection, so the
        // scheme reported by a proxy is used when deciding whether to redirect.
        if (!env.IsDevelopment())
        {
            app.UseForwardedHeaders();
            app.UseHttpsRedirection();
        }

        app.ConfigureCulture(env);
        app.UseCulture();

        app.UseSwagger(options => { });

        app.UseSwaggerUI(c => c.ConfigureSwaggerUi(provider));

        // Applies the named policy that ConfigureCors registered in ConfigureServices.
        app.UseCors(ConfigureConst.CorsPolicy);

        // UseRouting must come before authentication and authorization, and those before
        // UseEndpoints. This way the matched endpoint is known and its authorization requirements
        // are checked before it runs.
        app.UseRouting();
        app.UseAuthentication();

        app.UseAuthorization();
        app.UseEndpoints(endpoints =>
        {
            // Route handlers for the index page and static content are mapped alongside
            // controllers and SignalR hubs, so all of them compete in the same endpoint matching.
            endpoints.ConfigureRouteIndex();
            endpoints.ConfigureRouteStaticContent();

            endpoints.MapControllers();
            endpoints.ConfigureSignalR();
        });

        // These are added after UseEndpoints, so they see only requests that no mapped endpoint
        // handled.
        app.ConfigureSpaApplications(env);

        app.ConfigureDocs();

        app.ConfigureSdk();

        app.ConfigureStaticFilesForFileDownload();

        app.ConfigureHealthCheck();
    }
}
