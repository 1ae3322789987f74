using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Server;
using PolynomApi = Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi.PolynomApi;

namespace Welletec.Polynom.Web.Api.Data.Tests.Sessions;

/// <summary>
/// Viewpoints through the data services the viewpoint and element routes hand over to: a viewpoint lies in a viewpoint
/// group, which no call of the client makes, so the job is run here and not through the server.
/// </summary>
[TestFixture]
public class ViewpointTests
{
    [Test]
    public async Task LinkElementsToViewpointTest()
    {
        var configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(TestContext.CurrentContext.TestDirectory,
            "..", "..", "..", "..", "011_WelletecPolynomWebServer", "WebServerConfiguration.json")).Build();
        var services = new ServiceCollection();
        services.AddSingleton<IConfiguration>(configuration);
        services.AddLogging();
        new Startup(configuration, null).ConfigureServices(services);
        await using var provider = services.BuildServiceProvider();
        var api = (PolynomApi)provider.GetRequiredService<IPolynomApiService>().Create();
        await api.LoginAsync(provider.GetRequiredService<PolynomStorageService>().GetStorageId("Polynom"), "Administrator", "polynom");

        var reference = await api.GetReferenceDataService().CreateAsync(new CreateReferenceRequest { Name = "Views" });
        var catalog = await api.GetElementCatalogDataService().CreateAsync(new CreateElementCatalogRequest { Reference = reference, Name = "Parts" });
        var group = await api.GetElementGroupDataService().CreateAsync(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Shafts" });
        var elements = api.GetElementDataService();
        var shaft = await elements.CreateAsync(new CreateElementRequest { ParentGroup = group, Name = "Shaft" });
        var axle = await elements.CreateAsync(new CreateElementRequest { ParentGroup = group, Name = "Axle" });

        var viewpointCatalog = await api.GetViewpointCatalogDataService().GetByReferenceAsync(IdentifierRequest.Create(reference));
        var viewpointGroup = await ((ViewpointGroupDataService)api.GetViewpointGroupDataService())
            .CreateAsync(new CreateViewpointGroupRequest { ParentGroup = viewpointCatalog, Name = "Drawings" });
        var viewpoints = api.GetViewpointDataService();
        var side = await viewpoints.CreateAsync(new CreateViewpointRequest { ParentGroup = viewpointGroup, Name = "Side view" });

        await elements.LinkElementsToViewpointAsync(new LinkElementsToViewpointRequest { Viewpoint = side, Elements = [shaft, axle] }, default);
        CollectionAssert.AreEquivalent(new[] { "Shaft", "Axle" }, (await elements.GetByViewpointAsync(side)).Select(t => t.Name));
        CollectionAssert.AreEqual(new[] { "Side view" }, (await viewpoints.GetByElementAsync(IdentifierRequest.Create(axle))).Select(t => t.Name));

        await elements.UnlinkElementFromViewpointAsync(new UnlinkElementsFromViewpointRequest { Viewpoint = side, Elements = [shaft] }, default);
        CollectionAssert.AreEqual(new[] { "Axle" }, (await elements.GetByViewpointAsync(side)).Select(t => t.Name));
        CollectionAssert.IsEmpty(await viewpoints.GetByElementAsync(IdentifierRequest.Create(shaft)));
    }
}
