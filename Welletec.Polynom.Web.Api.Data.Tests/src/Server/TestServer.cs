using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client;
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

/// <summary>
/// Starts the server as built beside this project, with the settings it ships, once for the tests of this namespace, on a
/// free port of the settings' host; hands them its URL and 010's client signed in as the shipped user; stops it at the end.
/// </summary>
[SetUpFixture]
public class TestServer
{
    private static Process _server;
    private static Task<string> _output;

    public static Uri Url { get; private set; }

    public static string StorageId { get; private set; }

    /// <summary>
    /// 010's clients, signed in as the shipped administrator.
    /// </summary>
    public static ServiceProvider Client { get; private set; }

    [OneTimeSetUp]
    public async Task StartAsync()
    {
        var folder = AppContext.BaseDirectory.Replace("Welletec.Polynom.Web.Api.Data.Tests", "Welletec.Polynom.Web.Server");
        var host = new Uri(new ConfigurationBuilder().AddJsonFile(Path.Combine(folder, "WebServerConfiguration.json")).Build()["Urls"]).Host;
        var listener = new TcpListener(IPAddress.Parse(host), 0);
        listener.Start();
        Url = new Uri($"http://{host}:{((IPEndPoint)listener.LocalEndpoint).Port}");
        listener.Stop();
        _server = Process.Start(new ProcessStartInfo("dotnet", $"Welletec.Polynom.Web.Server.dll --Urls {Url}")
            { WorkingDirectory = folder, RedirectStandardOutput = true });
        _output = _server.StandardOutput.ReadToEndAsync();
        using var http = new HttpClient { BaseAddress = Url };
        for (var i = 0; i < 120; i++)
        {
            try { if ((await http.GetAsync("/health")).IsSuccessStatusCode) break; }
            catch (HttpRequestException) { await Task.Delay(500); }
        }
        StorageId = (await new LoginApiClient(new HttpClient { BaseAddress = Url }).StorageDefinitions())[0].StorageId.ToString();
        Client = await SignInAsync("Administrator", "polynom");
    }

    /// <summary>
    /// 010's clients as a caller registers them, signed in to the storage.
    /// </summary>
    public static async Task<ServiceProvider> SignInAsync(string login, string password)
    {
        var client = new ServiceCollection().AddPolynomApiClient(options => options.BaseAddress = Url).BuildServiceProvider();
        await client.GetRequiredService<AuthorizationService>().SignInAsync(new SignInRequest { Login = login, Password = password, StorageId = StorageId });
        return client;
    }

    [OneTimeTearDown]
    public async Task StopAsync()
    {
        await Client.DisposeAsync();
        // A stop signal ends it cleanly.
        Process.Start("kill", $"-TERM {_server.Id}").WaitForExit();
        Assert.IsTrue(_server.WaitForExit(30000));
        StringAssert.Contains("The server has stopped", await _output);
    }
}
