/*
 * Starts the web server process. Logging comes up first, then configuration is loaded and both
 * identity databases are created. Depending on WebServerEnvironment.IsPolynomLibrary, either
 * library token state or SSO is prepared before the ASP.NET Core generic host is built and run.
 * SSO pre-initialization uses its own short-lived service provider, separate from the host's
 * container, so it finishes and is disposed before the host exists. Failures are logged rather
 * than rethrown: Main logs what escapes startup, the host run logs its own crashes, and logs are
 * flushed on every exit path.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Env;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Jwt;
using Welletec.Polynom.Web.Log;
using Welletec.Polynom.Web.Server.Configure;
using Welletec.Polynom.Web.Server.Service;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Welletec.Polynom.Web.Administrator.Api;
using Welletec.Polynom.Web.Administrator.Data;
using Welletec.Polynom.Web.Api.Data.Sources;
using Welletec.Polynom.Web.Api.Data.Sources.Services;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Api.Identity;
using Welletec.Polynom.Web.Api.Identity.Data;
using Welletec.Polynom.Web.Api.Identity.Services;
using Welletec.Polynom.Web.Api.Worker;
using Welletec.Polynom.Web.Server.Runner;
using Welletec.Polynom.Web.Sso;
using Serilog;

namespace Welletec.Polynom.Web.Server
{
    public class Program
    {
        /// <summary>
        /// Every exception from startup ends up in the log instead of as an unhandled crash, and
        /// the finally block flushes buffered log events even after a failure.
        /// </summary>
        public static async Task Main(string[] args)
        {
            AsmResolver.DoSubscribe();

            // Logging starts without configuration so that errors raised while loading
            // configuration can still be written. It is set up again once configuration is
            // available.
            Logger.Initialize();

            try
            {
                await StartWebServerAsync(args).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            finally
            {
                Logger.CloseAndFlush();
            }
        }

        private static async Task StartWebServerAsync(string[] args)
        {
            // Registers the code-pages provider so Encoding.GetEncoding can return legacy
            // code-page encodings that .NET Core does not include by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // Relative paths, such as those to configuration files, then resolve against the
            // application folder instead of whatever directory launched the process.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);

            IConfiguration configuration = InitializeConfiguration();
            Logger.Initialize(configuration);

            Logger.LogInformation(WebServerEnvironment.IsPolynomLibrary ? "Library mode" : "Standard mode");
            Logger.LogInformation("Starting the server");

            PrintEnvironment();

            // Both databases are created before the host is built, so services started by the host
            // find them in place. The command-line args are passed through to each creation
            // routine.
            WebServerIdentityDataExtensions.CreateDb(args);

            AdministratorIdentityDataExtensions.CreateDb(args);

            // Library mode only initializes token state from configuration and skips SSO. Standard
            // mode awaits SSO pre-initialization so it completes before the host is built.
            if (WebServerEnvironment.IsPolynomLibrary)
            {
                LibraryTokenState.Initialize(configuration);
            }
            else
            {
                await InitializeSsoAsync(configuration);
            }

            IHost host = CreateHostBuilder(configuration, args).Build();

            try
            {
                // Disposing the host after shutdown releases its services. The stopped message is
                // logged only when start and wait return normally.
                using (host)
                {
                    await host.StartAsync().ConfigureAwait(false);
                    await host.WaitForShutdownAsync().ConfigureAwait(false);
                }
                Logger.LogInformation("The server has stopped");
            }
            catch (TaskCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Exceptions from starting or running the host are logged as critical and not
                // rethrown, so Main's own catch does not log them a second time.
                Logger.LogCritical(ex, "Server crash");
            }
        }

        private static IConfiguration InitializeConfiguration()
        {
            // The config file is ensured before ConfFactory.Create builds the configuration. The
            // server identifier and app server settings are then applied to that same
            // configuration object, which is returned.
            ConfExtensions.EnsureConfigExists(WebServerEnvironment.IsDevelopment);

            IConfiguration configuration = ConfFactory.Create();

            configuration.EnsureServerIdentifier();

            configuration.LoadAppServerConfiguration();

            return configuration;
        }

        private static async Task InitializeSsoAsync(IConfiguration configuration)
        {
            SsoConf ssoConf = configuration.GetSsoConf();

            // Without an SSO URL there is nothing to pre-initialize, so no service provider is
            // built.
            if (!ssoConf.HasUrl)
            {
                return;
            }

            // A temporary container holding only configuration, Serilog-backed logging and the SSO
            // services, just enough to resolve SsoConfigurationService outside the web host.
            ServiceCollection services = new();

            services.AddSingleton(configuration);
            services.AddLogging(builder => builder.AddSerilog(Logger.Current));

            services.AddSsoServices(configuration, Logger.GetLogger<Program>());
            services.AddSingleton<SsoConfigurationService>();

            ServiceProvider serviceProvider = services.BuildServiceProvider();

            // The provider is disposed asynchronously once initialization ends, so its singletons
            // do not outlive this step.
            await using (serviceProvider.ConfigureAwait(false))
            {
                try
                {
                    SsoConfigurationService ssoConfigurationService = serviceProvider.GetRequiredService<SsoConfigurationService>();
                    await ssoConfigurationService.InitializeAsync().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // An SSO failure is logged and swallowed, so the server still starts even when
                    // SSO setup did not complete.
                    Logger.LogError(ex, "SSO pre-initialization error");
                }
            }
        }

        private static IHostBuilder CreateHostBuilder(IConfiguration configuration, string[] args = null)
        {
            return Host.CreateDefaultBuilder(args)
                .UseContentRoot(AppContext.BaseDirectory)
                .ConfigureAppConfiguration(config =>
                {
                    // Default sources are cleared so the prepared configuration becomes the base.
                    // Later sources override earlier ones, so a key set both in configuration and
                    // on the command line takes the command-line value, and environment variables
                    // override only the base.
                    config.Sources.Clear();
                    config.AddConfiguration(configuration);
                    config.AddEnvironmentVariables();
                    if (args is not null && args.Length > 0)
                    {
                        config.AddCommandLine(args);
                    }
                })
                .UseSerilog(Logger.Current)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                })
                .AddSystemServiceSupport()
                .ConfigureServices(services =>
                {
                    // The generic host starts hosted services in registration order, so
                    // ServerInitializationService starts before the cleanup and local API
                    // background services.
                    services.AddHostedService<ServerInitializationService>();
                    services.AddHostedService<PolynomApiCleanBackgroundService>();
                    services.AddHostedService<RefreshTokenCleanupBackgroundService>();
                    services.AddHostedService<StaticFilesCleanBackgroundService>();
                    services.AddHostedService<LocalApiServerBackgroundService>();
                });
        }

        private static void PrintEnvironment()
        {
            try
            {
                // A failure while building the environment info string is logged and does not stop
                // startup.
                Logger.LogInformation(WebServerEnvironment.GetInfoString());
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error printing runtime environment variables");
            }
        }
    }
}
