/*
 * Runs the server's SSO start-up services in three cases: against a real SSO process, with nothing
 * listening, and with a URL that is not a URL. Each test builds its own provider from an in-memory
 * configuration holding only Sso:Url. It calls InitializeAsync on SsoConfigurationService, then on
 * ProductsKitsService, as the server's start does. It reads the outcome from
 * configuration.GetSsoConf() and the kits service. FreePort picks a loopback port that is free at
 * the time it is checked.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Welletec.Polynom.Web.Conf;
using Welletec.Polynom.Web.Jwt;
using Welletec.Polynom.Web.Sso;

namespace Welletec.Polynom.Web.Api.Data.Tests.Sso;

/// <summary>
/// 016's services as the server's start runs them, against the SSO stand-in on a free loopback port.
/// </summary>
[TestFixture]
public class SsoServicesTests
{
    [Test]
    public async Task TheKeyAndTheProductKitsComeFromTheSsoServerTest()
    {
        var url = $"http://127.0.0.1:{FreePort()}";
        // Swaps the test project's folder name in the output path for stubs/Welletec.Sso;
        // Path.Combine supplies the platform's separator.
        var folder = AppContext.BaseDirectory.Replace("Welletec.Polynom.Web.Api.Data.Tests", Path.Combine("stubs", "Welletec.Sso"));
        // dotnet runs the SSO build with --urls bound to the chosen address; standard output is
        // redirected so the test can wait for start-up.
        using var sso = Process.Start(new ProcessStartInfo("dotnet", $"Welletec.Sso.dll --urls {url}") { WorkingDirectory = folder, RedirectStandardOutput = true });
        try
        {
            string line;
            // Reads lines until ASP.NET Core's "Now listening on" line appears or output ends; a
            // null line means the process exited first.
            while ((line = await sso.StandardOutput.ReadLineAsync()) != null && !line.Contains("Now listening on"))
            {
            }
            Assert.IsNotNull(line, "the SSO stand-in did not start");

            var configuration = Configuration(url);
            await using var services = Services(configuration);
            // Fetches the SSO settings from the server; GetSsoConf then reports Available and the
            // public key.
            await services.GetRequiredService<SsoConfigurationService>().InitializeAsync();
            var kits = services.GetRequiredService<ProductsKitsService>();
            await kits.InitializeAsync();

            var conf = configuration.GetSsoConf();
            Assert.IsTrue(conf.Available);
            // The key is one the server checks SSO tokens with.
            Assert.IsNotNull(JwtTokenOptions.ReadRsaKey(conf.PublicKey));
            // The stand-in has no product kit: a token's kit is never found.
            Assert.IsEmpty(kits.GetProductsKits());
            // A kit id that does not exist yields null rather than a throw.
            Assert.IsNull(kits.GetProductsKit(Guid.NewGuid()));
        }
        finally
        {
            // Runs in finally so the process is stopped even when an assertion fails, and waits
            // until it has exited before it is disposed.
            sso.Kill();
            await sso.WaitForExitAsync();
        }
    }

    [Test]
    public async Task WithNoSsoServerSsoIsUnavailableAndNothingThrowsTest()
    {
        // Nothing is started on this port, so connections to it are refused.
        var configuration = Configuration($"http://127.0.0.1:{FreePort()}");
        await using var services = Services(configuration);

        await services.GetRequiredService<SsoConfigurationService>().InitializeAsync();
        var kits = services.GetRequiredService<ProductsKitsService>();
        await kits.InitializeAsync();

        // Both InitializeAsync calls returned normally; SSO is simply marked unavailable with no
        // key.
        Assert.IsFalse(configuration.GetSsoConf().Available);
        Assert.IsNull(configuration.GetSsoConf().PublicKey);
        Assert.IsEmpty(kits.GetProductsKits());
    }

    [Test]
    public async Task AnSsoUrlThatIsNotAUrlLeavesTheProductKitsServiceToStartTest()
    {
        // "sso server" cannot be parsed as an absolute URL.
        await using var services = Services(Configuration("sso server"));

        // The server's start makes this service; a throw here stopped the server.
        var kits = services.GetRequiredService<ProductsKitsService>();
        await kits.InitializeAsync();

        Assert.IsEmpty(kits.GetProductsKits());
    }

    /// <summary>
    /// Only Sso:Url is set; every other SSO setting is absent.
    /// </summary>
    private static IConfiguration Configuration(string ssoUrl) =>
        new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["Sso:Url"] = ssoUrl }).Build();

    /// <summary>
    /// The services as the server's start registers them (Program.InitializeSsoAsync).
    /// </summary>
    private static ServiceProvider Services(IConfiguration configuration)
    {
        var services = new ServiceCollection();
        services.AddSingleton(configuration);
        services.AddLogging();
        // NullLogger discards the start-up log output.
        services.AddSsoServices(configuration, NullLogger.Instance);
        // SsoConfigurationService is added on its own, beside AddSsoServices.
        services.AddSingleton<SsoConfigurationService>();
        return services.BuildServiceProvider();
    }

    private static int FreePort()
    {
        // Port 0 lets the operating system choose a free port; stopping the listener releases it
        // for the SSO process.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
