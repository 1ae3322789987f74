/*
 * Wires static content into the ASP.NET Core pipeline: SPA client apps under path prefixes, plugin
 * SPA packages found through their plugin-info.json, file servers for docs and SDK, controller
 * routes, and an authenticated download area for stored files. Each SPA branch is built by
 * ConfigureApp, which serves one physical folder and falls back to its default page. Missing
 * folders are skipped, so startup goes on without them. The download check is registered before
 * UseStaticFiles, so it runs first for matching requests.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Localization.Resources;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.FileProviders;

namespace Welletec.Polynom.Web.Server.Configure
{
    /// <summary>
    /// Расширения для статического контента.
    /// </summary>
    internal static class ConfigureStaticContentExtensions
    {
        /// <summary>
        /// Настроить статические файлы для работы с SPA приложениями.
        /// </summary>
        private static void ConfigureApp(this IApplicationBuilder app, string pathToApp)
        {
            // One options object is used both for the assets and for the SPA default page, so both
            // resolve against pathToApp rather than the host's web root.
            var configuratorFileOptions = new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(pathToApp)
            };

            app.UseSpaStaticFiles(configuratorFileOptions);

            // UseSpa ends the branch: any request not served as a static file gets the default
            // page, so it has to come after UseSpaStaticFiles.
            app.UseSpa(spa => 
            {
                spa.Options.DefaultPageStaticFileOptions = configuratorFileOptions;
            });
        }

        /// <summary>
        /// Настроить SPA клиентских приложений.
        /// </summary>
        public static void ConfigureSpaApplications(this IApplicationBuilder app, IWebHostEnvironment webHostEnvironment)
        {
            // GetService may return null, which is why the logger is used null-conditionally
            // below.
            var logger = app.ApplicationServices.GetService<ILogger<Startup>>();
            // When the apps path check fails, no SPA app or plugin is mapped at all.
            if (!ConfigureExtension.CheckPolynomAppsPath(app, logger))
                return;

            var webServerPath = WebServerEnvironment.WebServerPath;

            var pathToClientApp = Path.Combine(webServerPath,
                ConfigureConst.PolynomClientStatic());

            // Проверка на наличии пакета polynom-client.

            if (Directory.Exists(pathToClientApp))
                app.Map("/client", client => 
                {
                    // Map strips the "/client" prefix, so the branch sees paths relative to the
                    // app folder.
                    client.ConfigureApp(pathToClientApp);
                });

            // Если мы в версии библиотеки - не настраиваем все остальные пакеты приложений, чтобы не выдать недоступной
            // функциональности.
            if (WebServerEnvironment.IsPolynomLibrary)
                return;

            var pathToAdministratorApp = Path.Combine(webServerPath,
                ConfigureConst.PolynomAdministratorStatic());

            // Проверка на наличии пакета polynom-administrator.

            if (Directory.Exists(pathToAdministratorApp))
                app.Map("/administrator", client => 
                {
                    client.ConfigureApp(pathToAdministratorApp);
                });

            // The select-demo folder name depends on whether the host runs in Development, so a
            // different package location can be served there.
            var pathToSelectDemoApp = Path.Combine(webServerPath, 
                ConfigureConst.PolynomSelectDemoStatic(webHostEnvironment.IsDevelopment()));

            // Проверка на наличии пакета polynom-select-demo.

            if (Directory.Exists(pathToSelectDemoApp))
                app.Map("/select-demo", client => 
                {
                    client.ConfigureApp(pathToSelectDemoApp);
                });

            // An empty plugin list ends the method here.
            var pluginNames = ConfigureConst.PolynomPlugins();

            if (pluginNames.Length == 0)
                return;

            // Проверка на наличии пакетов плагинов.

            foreach (var plugin in pluginNames)
            {
                // The info file and the plugin folder below are both combined with the web server
                // path; both must resolve for the plugin to be mapped.
                if (!File.Exists(Path.Combine(webServerPath, plugin, "plugin-info.json")))
                    continue;

                // A failure reading or parsing one plugin's info is logged and rethrown, which
                // stops the remaining plugins from being mapped and propagates out of startup.
                try
                {
                    var data = File.ReadAllText(Path.Combine(webServerPath, plugin, "plugin-info.json"));
                    // The using declaration disposes the document at the end of each loop pass.
                    using var document = System.Text.Json.JsonDocument.Parse(data);

                    var root = document.RootElement;

                    var pathToPlugin = Path.Combine(webServerPath, plugin);

                    // A plugin is mapped only when its folder exists and "name" is a JSON string;
                    // a missing or non-string name skips it without logging.
                    if (Directory.Exists(pathToPlugin) && root.TryGetProperty("name", out var name) &&
                            name.ValueKind == System.Text.Json.JsonValueKind.String)
                    {
                        // A blank or whitespace name falls back to the folder's last segment, e.g.
                        // plugin "charts" with name "" maps to "/plugins/charts".
                        var pluginName = string.IsNullOrWhiteSpace(name.GetString()) ?
                            Path.GetFileName(pathToPlugin) : name.GetString();
                        // Each branch ends in UseSpa, so if two plugins share a name the first
                        // mapped one handles every request for that prefix.
                        app.Map($"/plugins/{pluginName}", client =>
                        {
                            client.ConfigureApp(pathToPlugin);
                        });
                    }
                }
                catch(Exception ex)
                {
                    logger?.LogError(ex, "{Message}", ex.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// Поддержка документации
        /// </summary>
        /// <param name="app"></param>
        public static void ConfigureDocs(this IApplicationBuilder app)
        {
            // The docs file server is added only when the folder exists; EnableDefaultFiles lets
            // "/docs" return the folder's default file.
            if (!Directory.Exists(WebServerEnvironment.DocsPath))
                return;

            app.UseFileServer(new FileServerOptions
            {
                EnableDefaultFiles = true,
                StaticFileOptions =
                {
                    FileProvider = new PhysicalFileProvider(WebServerEnvironment.DocsPath),
                    RequestPath = "/docs"
                }
            });
        }

        /// <summary>
        /// Поддержка SDK для программистов
        /// </summary>
        /// <param name="app"></param>
        public static void ConfigureSdk(this IApplicationBuilder app)
        {
            // Same pattern as the docs server, under "/sdk".
            if (!Directory.Exists(WebServerEnvironment.SdkWebDocsPath))
                return;

            app.UseFileServer(new FileServerOptions
            {
                EnableDefaultFiles = true,
                StaticFileOptions =
                {
                    FileProvider = new PhysicalFileProvider(WebServerEnvironment.SdkWebDocsPath),
                    RequestPath = "/sdk"
                }
            });
        }

        /// <summary>
        /// Маршрут сайта по умолчанию.
        /// </summary>
        public static void ConfigureRouteIndex(this IEndpointRouteBuilder endpoints)
        {
            // Empty URLs fall to Home/Index.
            endpoints.MapControllerRoute(
                "default",
                "{controller=Home}/{action=Index}");
        }

        /// <summary>
        /// Маршрут статического контента.
        /// </summary>
        public static void ConfigureRouteStaticContent(this IEndpointRouteBuilder endpoints) 
        {
            // Named routes whose defaults point at the Sdk and Docs controllers.
            endpoints.MapControllerRoute(
                "sdk",
                "{controller=Sdk}/{action=Index}");

            endpoints.MapControllerRoute(
                "docs",
                "{controller=Docs}/{action=Index}");
        }

        /// <summary>
        /// Путь статических файлов.
        /// </summary>
        private const string StaticFilesPath = "/static-files";

        /// <summary>
        /// Настроить статические файлы для скачивания файлов.
        /// </summary>
        public static void ConfigureStaticFilesForFileDownload(this IApplicationBuilder app)
        {
            // UseWhen rejoins the main pipeline after the branch, so the check runs only for
            // "/static-files" paths and then continues to the static file server below.
            app.UseWhen(ctx => ctx.Request.Path.StartsWithSegments(StaticFilesPath),
                appBuilder => 
                {
                    appBuilder.Use(async (context, next) =>
                    {
                        // A missing context, user or identity counts as not authenticated.
                        if (!(context?.User?.Identity?.IsAuthenticated ?? false))
                            throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);

                        // Example: "/static-files/12.34.56.7.pdf" splits into five parts; rootId
                        // is 34, verId 56, fileId 7, and the text before the first dot is not
                        // parsed.
                        var parts = context?.Request.Path.ToString().Split('.') ?? [];

                        if ((parts.Length < 5) || // Корень.verId.fileId.ext
                            !int.TryParse(parts?[parts.Length - 3], out var verId) ||
                            !int.TryParse(parts?[parts.Length - 2], out var fileId) ||
                            !int.TryParse(parts?[parts.Length - 4], out var rootId))
                            throw new UnauthorizedException(ErrorStrings.AccessDenied);

                        // GetRequiredService throws when the service is not registered.
                        var polynomService = context?.RequestServices.GetRequiredService<IPolynomApiService>();

                        // The session is looked up by the user's SID claim; without it the request
                        // is rejected.
                        var userSid = context?.User?.FindFirst("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid")?.Value
                            ?? throw new UnauthorizedException(ErrorStrings.UserNotUnauthorized);

                        var api = default(IPolynomApi);
                        // The TryGet result is not checked; api stays null when no session is
                        // found and is rejected below.
                        polynomService?.TryGet(userSid, out api);

                        if (api == null)
                            throw new UnauthorizedException(ErrorStrings.SessionNotFound);

                        // The ids are passed in the order verId, fileId, rootId.
                        if (!await api.GetSecurityDataService().CanReadFileAsync(verId, fileId, rootId))
                            throw new UnauthorizedException(ErrorStrings.AccessDenied);

                        // Call the next delegate/middleware in the pipeline.
                        await next();
                    });
                });

            // Ensure directory exists on disk.
            var filesDir = PathTools.EnsureDirectory(WebServerEnvironment.FilesPath, true);

            // ServeUnknownFileTypes lets files with any extension be served; RequestPath matches
            // the prefix guarded above.
            app.UseStaticFiles(new StaticFileOptions
            {
                FileProvider = new PhysicalFileProvider(filesDir),
                ServeUnknownFileTypes = true,
                RequestPath = new PathString(StaticFilesPath)
            });
        }
    }
}
