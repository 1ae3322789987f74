using System.Diagnostics;
using System.Net.Http;
using Microsoft.Extensions.Configuration;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class ServerStartTests
{
    [Test]
    public async Task TheServerStartsAnswersAndStopsTest()
    {
        // The server as built beside this project, with the settings it ships (loopback URL, SSO off).
        var folder = AppContext.BaseDirectory.Replace("021_WelletecPolynomWebApiDataTests", "011_WelletecPolynomWebServer");
        var start = new ProcessStartInfo("dotnet", "Welletec.Polynom.Web.Server.dll") { WorkingDirectory = folder, RedirectStandardOutput = true };
        using var server = Process.Start(start);
        var output = server.StandardOutput.ReadToEndAsync();
        var url = new ConfigurationBuilder().AddJsonFile(Path.Combine(folder, "WebServerConfiguration.json")).Build()["Urls"];
        using var client = new HttpClient { BaseAddress = new Uri(url) };
        try
        {
            HttpResponseMessage health = null;
            for (var i = 0; i < 120 && health == null; i++)
            {
                try { health = await client.GetAsync("/health"); }
                catch (HttpRequestException) { await Task.Delay(500); }
            }
            Assert.AreEqual(200, (int)health!.StatusCode);
            StringAssert.Contains("<h1>", await client.GetStringAsync("/"));
            StringAssert.Contains("\"openapi\"", await client.GetStringAsync("/swagger/root/swagger.json"));
            StringAssert.Contains("<h1>", await client.GetStringAsync("/docs/"));
        }
        finally
        {
            // A stop signal ends it cleanly.
            Process.Start("kill", $"-TERM {server.Id}").WaitForExit();
            Assert.IsTrue(server.WaitForExit(30000));
        }
        StringAssert.Contains("The server has stopped", await output);
    }
}
