/*
 * Tests the server's session layer in-process, without HTTP. SetUp runs the server's
 * Startup.ConfigureServices over the server's own configuration file and builds a provider from
 * it. TearDown disposes that provider, so every test gets new singletons, while data written to
 * the storage persists. Tests create PolynomApi objects through IPolynomApiService and sign in to
 * the "Polynom" storage. They reach data services by casting interfaces to their concrete types,
 * and they check when sessions are registered in, and dropped from, the service.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Measurement.Anonymous;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Server;
using PolynomApi = Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi.PolynomApi;

namespace Welletec.Polynom.Web.Api.Data.Tests.Sessions;

[TestFixture]
public class PolynomApiTests
{
    /// <summary>
    /// Rebuilt in SetUp and disposed in TearDown for every test.
    /// </summary>
    private ServiceProvider _services;

    [SetUp]
    public void SetUp()
    {
        // The services as the server's Startup registers them, on the settings 011 ships.
        var configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(TestContext.CurrentContext.TestDirectory,
            "..", "..", "..", "..", "Welletec.Polynom.Web.Server", "WebServerConfiguration.json")).Build();
        var services = new ServiceCollection();
        // Registered before ConfigureServices, so services resolved later read the same settings.
        services.AddSingleton<IConfiguration>(configuration);
        services.AddLogging();
        // Only service registration runs; Startup gets null as its second argument, and no request
        // pipeline is built.
        new Startup(configuration, null).ConfigureServices(services);
        _services = services.BuildServiceProvider();
    }

    [TearDown]
    public void TearDown() => _services.Dispose();

    [Test]
    public async Task SignInAndCreateElementCatalogTest()
    {
        var apiService = _services.GetRequiredService<IPolynomApiService>();
        // Create registers the new API under its SessionId before any sign-in.
        var api = (PolynomApi)apiService.Create();
        Assert.IsTrue(apiService.TryGet(api.SessionId, out _));
        // Storage ids are looked up by the storage's display name.
        var storageId = _services.GetRequiredService<PolynomStorageService>().GetStorageId("Polynom");

        // A wrong password throws and leaves the API without a session.
        Assert.ThrowsAsync<UnauthorizedException>(() => api.LoginAsync(storageId, "Administrator", "wrong"));
        Assert.IsFalse(api.HasSession);

        await api.LoginAsync(storageId, "Administrator", "polynom");
        Assert.IsTrue(apiService.Contains(api.SessionId));
        // An empty password is refused before the open session is touched.
        Assert.Throws<ArgumentNullException>(() => api.Login(storageId, "Administrator", ""));
        // The refused sign-in left the earlier session open.
        Assert.IsTrue(api.HasSession);
        // Create(string) rejects text that is not a session id.
        Assert.Throws<ArgumentException>(() => apiService.Create("not a session id"));

        // The concrete services are needed for the async methods these tests call.
        var reference = await ((ReferenceDataService)api.GetReferenceDataService()).CreateAsync(new CreateReferenceRequest { Name = "Parts" });
        var catalogs = (ElementCatalogDataService)api.GetElementCatalogDataService();
        var created = await catalogs.CreateAsync(new CreateElementCatalogRequest { Reference = reference, Name = "Fasteners" });
        var read = await catalogs.GetByIdAsync(new GetByIdRequest { ObjectId = created.ObjectId, TypeId = created.TypeId });
        Assert.AreEqual("Fasteners", read.Name);

        // A signed-out API is dropped from the service.
        api.Logout();
        // After Logout, both Contains and TryGet report that the session is gone.
        Assert.IsFalse(apiService.Contains(api.SessionId));
        Assert.IsFalse(apiService.TryGet(api.SessionId, out _));
    }

    [Test]
    public async Task AnonymousMeasuresTest()
    {
        // Callers who have not signed in read the storage's measures through a measurement-only session.
        var apiService = _services.GetRequiredService<IAnonymousPolynomApiService>();
        // The anonymous service hands out one API per storage name.
        var api = (AnonymousPolynomApi)apiService.GetApi("Polynom");
        // Storage names are case-insensitive: one API, and one session, a storage.
        Assert.AreSame(api, apiService.GetApi("polynom"));
        Assert.IsFalse(api.HasSession);
        // The first data call opens the session: HasSession is false before it and true after. The
        // returned text only has to start like a JSON array.
        StringAssert.StartsWith("[", await ((AnonymousMeasureDataService)api.GetMeasureRepository()).GetAllAsync());
        Assert.IsTrue(api.HasSession);
    }

    [Test]
    public async Task WhatOneSessionCreatesTheNextSeesTest()
    {
        // One storage, shared: what one sign-in creates, the next sign-in and the measurement-only session see.
        var apiService = _services.GetRequiredService<IPolynomApiService>();
        var storageId = _services.GetRequiredService<PolynomStorageService>().GetStorageId("Polynom");
        var first = (PolynomApi)apiService.Create();
        await first.LoginAsync(storageId, "Administrator", "polynom");
        var reference = await ((ReferenceDataService)first.GetReferenceDataService()).CreateAsync(new CreateReferenceRequest { Name = "Tools" });
        var created = await ((ElementCatalogDataService)first.GetElementCatalogDataService()).CreateAsync(new CreateElementCatalogRequest { Reference = reference, Name = "Drills" });
        // The first API signs out before the second signs in, so only the storage carries the
        // catalogue across.
        first.Logout();

        var second = (PolynomApi)apiService.Create();
        await second.LoginAsync(storageId, "Administrator", "polynom");
        var read = await ((ElementCatalogDataService)second.GetElementCatalogDataService()).GetByIdAsync(new GetByIdRequest { ObjectId = created.ObjectId, TypeId = created.TypeId });
        Assert.AreEqual("Drills", read.Name);

        var measures = (AnonymousMeasureDataService)((AnonymousPolynomApi)_services.GetRequiredService<IAnonymousPolynomApiService>().GetApi("Polynom")).GetMeasureRepository();
        // This read opens the anonymous session before the measure entity exists, so the next read
        // shows that an open session sees later data.
        await measures.GetAllAsync();
        var measureEntity = await ((MeasureEntityDataService)second.GetMeasureEntityDataService()).CreateAsync();
        // The new entity's Uid must appear in the anonymous session's text.
        StringAssert.Contains(measureEntity.Uid.ToString(), await measures.GetAllAsync());
        second.Logout();
    }
}
