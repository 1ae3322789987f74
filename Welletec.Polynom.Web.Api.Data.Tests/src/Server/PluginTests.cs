/*
 * Drives the plug-ins' routes against the running test server. Catalogue data is built through the
 * typed clients, then raw JSON is posted to the export and tool-assembly routes and the answers
 * are read as JsonElement. One test creates, lists, downloads and deletes an export. Another
 * expects the validator to refuse an empty object list. A third builds the export service in this
 * process over the server's own registrations and checks that a cancelled export leaves nothing
 * listed. The last links tools to parts and filters the tools by a part's integer value.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Export.Models.Request;
using Welletec.Polynom.Export.Services;
using Welletec.Polynom.Web.Api.Client.Auth;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Api.Plugins.Core.Storage;
using Welletec.Polynom.Web.Server;
using PolynomApi = Welletec.Polynom.Web.Api.Data.Sources.Services.PolynomApi.PolynomApi;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

/// <summary>
/// The plug-ins' routes, called with plain HTTP and the bearer token of 010's signed-in client, on objects made through 010's clients.
/// </summary>
[TestFixture]
public class PluginTests
{
    private static T Client<T>() => TestServer.Client.GetRequiredService<T>();

    /// <summary>
    /// Uses the named HttpClient that the typed clients are registered with, so raw posts share
    /// their base address and bearer token; each route is joined to "api/v1/".
    /// </summary>
    private static Task<HttpResponseMessage> PostAsync(string route, object body) =>
        Client<IHttpClientFactory>().CreateClient(Client<PolynomApiClientOptions>().ClientName).PostAsJsonAsync("api/v1/" + route, body);

    /// <summary>
    /// A non-success status throws HttpRequestException here, before the body is parsed, so a
    /// failing route never shows up as a JSON error.
    /// </summary>
    private static async Task<JsonElement> ReadAsync(string route, object body)
    {
        var response = await PostAsync(route, body);
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// PostAsJsonAsync writes this as camelCase objectId and typeId, with the type cast to int so
    /// it goes out as a number.
    /// </summary>
    private static object Id(IIdentifiableObject item) => new { item.ObjectId, TypeId = (int)item.TypeId };

    /// <summary> A catalogue's group with the named elements, each given its value of a new own property of the definition type. </summary>
    private static async Task<(IElementCatalog Catalog, IPropertyDefinition Definition, Dictionary<string, IElement> Elements)> ElementsAsync(
        IdentifiableObjectType definitionType, Func<string, IAblePropertyValuesRequest> value, params string[] names)
    {
        // Each call makes a new reference, catalogue, group and definition, so each test works on
        // its own tree even though the names repeat.
        var reference = await Client<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Parts" });
        var catalog = await Client<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = "Bolts" });
        var group = await Client<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = "Hex" });
        var definitions = await Client<PropertyDefinitionGroupApiClient>().Create(new CreatePropertyDefinitionGroupRequest
            { Parent = await Client<PropertyDefinitionCatalogApiClient>().Get(), GroupName = "Mechanics" });
        // A fresh Guid keeps the code different for every definition made; definitionType decides
        // which kind of value the elements carry.
        var definition = await Client<PropertyDefinitionApiClient>().Create(new CreatePropertyDefinitionRequest
            { GroupId = definitions.ObjectId, TypeId = definitionType, Name = "Value", Code = "V" + Guid.NewGuid().ToString("N"), Description = "Value", MeasureEntityId = 1 });
        var elements = new Dictionary<string, IElement>();
        foreach (var name in names)
        {
            // Every name gets an element, but only names for which value returns non-null get the
            // definition and a value; the tool-assembly test relies on this to leave T1 and T2
            // without one. A repeated name would still create an element but overwrite the earlier
            // dictionary entry.
            var element = elements[name] = await Client<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = name });
            if (value(name) is { } values)
            {
                // The definition must be the element's own property before a value can be set for
                // it; the item's Value identifier 1 matches the ObjectId of the entry the caller
                // put in values.
                await Client<PropertyOwnerApiClient>().AddManyOwnProperties(new AddManyToRequest { Owner = element, Items = [definition] });
                await Client<PropertyOwnerApiClient>().SetPropertyValues(new SetPropertyValuesRequest
                {
                    Owner = element, Values = values,
                    Properties = [new PropertyValueItem { Definition = definition, EvaluationMode = Welletec.Polynom.Web.Api.Client.Enums.EvaluationMode.Value, Value = new IdentifierRequest { ObjectId = 1 } }]
                });
            }
        }

        // Returns the catalogue for exports, the definition for searches, and the elements keyed
        // by name for linking.
        return (catalog, definition, elements);
    }

    [Test]
    public async Task ExportCreateListDownloadAndDeleteTest()
    {
        // Two elements, each with its own string value, so the workbook can be checked for both
        // names and both values.
        var values = new Dictionary<string, string> { ["M10x40"] = "Steel", ["M10x50"] = "Brass" };
        var (catalog, _, _) = await ElementsAsync(IdentifiableObjectType.StringPropertyDefinition,
            name => new AblePropertyValuesRequest { StringProperties = new List<IStringPropertyValueRequest> { new StringPropertyValueRequest { ObjectId = 1, Value = values[name] } } },
            values.Keys.ToArray());
        // The Guid makes the listing lookup find only this run's file; the route answers with the
        // name plus ".xlsx".
        var name = "bolts " + Guid.NewGuid().ToString("N");

        Assert.AreEqual(name + ".xlsx", (await ReadAsync("export/create-export-files", new { exportFileName = name, identifiableObjects = new[] { Id(catalog) } })).GetProperty("name").GetString());
        // Single fails if the file is missing or listed twice; the listed objectId is what
        // download and delete both take.
        var listed = (await ReadAsync("export/get-export-files-list", new { })).EnumerateArray().Single(file => file.GetProperty("name").GetString() == name + ".xlsx");
        var objectIds = new[] { listed.GetProperty("objectId").GetInt32() };

        // The download is a zip archive of the file, a workbook whose catalogue sheet holds the elements and their values.
        using var archive = new ZipArchive(await (await PostAsync("export/download-export-files", new { objectIds })).Content.ReadAsStreamAsync());
        // The zip entry's stream cannot seek, so it is copied into a MemoryStream before
        // SpreadsheetDocument opens it read-only.
        using var workbook = new MemoryStream();
        await archive.GetEntry(name + ".xlsx")!.Open().CopyToAsync(workbook);
        using var document = SpreadsheetDocument.Open(workbook, false);
        // The sheet is found by the catalogue's name and its worksheet part by the sheet's
        // relationship id.
        var sheet = document.WorkbookPart!.Workbook.Descendants<Sheet>().Single(t => t.Name == "Bolts");
        // IsSubsetOf only needs every name and value somewhere among the cell texts, in any order.
        var cells = ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id!)).Worksheet.Descendants<CellValue>().Select(t => t.Text).ToList();
        CollectionAssert.IsSubsetOf(new[] { "M10x40", "Steel", "M10x50", "Brass" }, cells);

        (await PostAsync("export/delete-export-files", new { objectIds })).EnsureSuccessStatusCode();
        // The listing is read again; Any must now be false for the deleted file's name.
        Assert.IsFalse((await ReadAsync("export/get-export-files-list", new { })).EnumerateArray().Any(file => file.GetProperty("name").GetString() == name + ".xlsx"));
    }

    [Test]
    public async Task ExportThatNamesNoObjectIsRefusedByItsValidatorTest()
    {
        // An empty identifiableObjects array is answered with 400, and the body names the
        // IdentifiableObjects member that failed.
        var refused = await PostAsync("export/create-export-files", new { exportFileName = "nothing", identifiableObjects = Array.Empty<object>() });
        Assert.AreEqual(HttpStatusCode.BadRequest, refused.StatusCode);
        StringAssert.Contains("IdentifiableObjects", await refused.Content.ReadAsStringAsync());
    }

    [Test]
    public async Task CancelledExportDoesNotStayInProgressTest()
    {
        // The export plug-in's service over the services as the server's Startup registers them, for a user of its own.
        var configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(TestContext.CurrentContext.TestDirectory,
            "..", "..", "..", "..", "Welletec.Polynom.Web.Server", "WebServerConfiguration.json")).Build();
        // Configuration and logging are registered first, then Startup adds the server's services,
        // so the plug-in's dependencies resolve in this process as they would in the server; the
        // settings come from the server project's folder above the test output.
        var collection = new ServiceCollection().AddSingleton<IConfiguration>(configuration).AddLogging();
        // Only ConfigureServices runs, with null as Startup's second argument; no web host is
        // built.
        new Startup(configuration, null).ConfigureServices(collection);
        // await using disposes the provider and the services it made when the test ends.
        await using var services = collection.BuildServiceProvider();
        // The factory's result is cast to the concrete PolynomApi for LoginAsync and the concrete
        // data services; sign-in goes straight to the storage named Polynom, not through the HTTP
        // server.
        var api = (PolynomApi)services.GetRequiredService<IPolynomApiService>().Create();
        await api.LoginAsync(services.GetRequiredService<PolynomStorageService>().GetStorageId("Polynom"), "Administrator", "polynom");
        var reference = await ((ReferenceDataService)api.GetReferenceDataService()).CreateAsync(new CreateReferenceRequest { Name = "Exported" });
        var catalog = await ((ElementCatalogDataService)api.GetElementCatalogDataService()).CreateAsync(new CreateElementCatalogRequest { Reference = reference, Name = "Exported" });
        // The same cache goes to the file storage and to the service, so both work on one record
        // of exports.
        var cache = new ExportDataCache();
        var export = new ExportService(new ExportFileStorage(cache, services.GetRequiredService<IPluginStoragePathProvider>()), cache, new ExportObjectIdGenerator(),
            services.GetRequiredService<IWorkerService>(), services.GetRequiredService<IPolynomApiEventsHub>());
        // A User of its own brings a fresh Guid as user id, which is why the listing below can
        // expect this test's file alone; the session is passed to each call directly.
        var user = new User();
        var session = ((IPolynomApiSessionProvider)api).Session;
        var request = new CreateExportFilesRequest { ExportFileName = "cancelled", IdentifiableObjects = [catalog] };

        // The token is already cancelled; CatchAsync accepts OperationCanceledException or any
        // subclass, such as a task cancellation.
        Assert.CatchAsync<OperationCanceledException>(() => export.CreateExportFilesAsync(request, user, session, new CancellationToken(true)));

        // The session's next export is made, and only it is listed.
        request.ExportFileName = "next";
        // The same request is reused with only the name changed; ".xlsx" is appended to the
        // answered name.
        Assert.AreEqual("next.xlsx", (await export.CreateExportFilesAsync(request, user, session, default)).Name);
        var listed = await export.GetExportFilesList(user, session, default);
        // AreEqual also demands exactly one entry, so a leftover "cancelled" file fails the test.
        CollectionAssert.AreEqual(new[] { "next.xlsx" }, listed.Select(t => t.Name));
        // The export is deleted and the API logged out, so the storage keeps neither this test's
        // file nor its session.
        await export.DeleteExportFilesAsync(new DeleteExportFilesRequest { ObjectIds = [listed[0].ObjectId] }, user, session, default);
        api.Logout();
    }

    [Test]
    public async Task ToolAssembliesAreFilteredByTheirPartsValuesTest()
    {
        // P1 gets 10 and P2 gets 12; the lambda returns null for T1 and T2, so the tools have no
        // value.
        var diameters = new Dictionary<string, int> { ["P1"] = 10, ["P2"] = 12 };
        var (_, definition, elements) = await ElementsAsync(IdentifiableObjectType.IntPropertyDefinition,
            name => diameters.TryGetValue(name, out var diameter)
                ? new AblePropertyValuesRequest { IntegerProperties = new List<IIntegerPropertyValueRequest> { new IntegerPropertyValueRequest { ObjectId = 1, Value = diameter } } }
                : null,
            "T1", "T2", "P1", "P2");
        // The group's JSON answer is passed back unchanged as the definition's parentLinkDefGroup.
        var group = await ReadAsync("link-definition/create-link-def-group", new { name = "Assemblies", parentLinkDefGroup = new { objectId = 0 } });
        var source = (await ReadAsync("link-definition/create-link-definition", new { sourceName = "Part", destinationName = "Assembly", parentLinkDefGroup = group })).GetProperty("source");
        // Only the definition's source end is kept; its objectId and typeId become the end every
        // link is made through.
        var end = new IdentifiableObject { ObjectId = source.GetProperty("objectId").GetInt32(), TypeId = (IdentifiableObjectType)source.GetProperty("typeId").GetInt32() };
        // T1 is linked to P1 (10) and T2 to P2 (12).
        foreach (var (tool, part) in new[] { ("T1", "P1"), ("T2", "P2") })
        {
            await Client<LinkInstanceApiClient>().CreateLinkElements(new LinkElementsRequest { LinkDefinitionEnd = end, Element = elements[tool], ElementToLinks = [elements[part]] });
        }

        // The condition names the definition and value entry 1, which holds 10. Only P1 has 10, so
        // the single item must be T1, with P1 as its one composition object.
        var found = await ReadAsync("tool-assembly/get-compability-objects", new
        {
            linkDefinitionEnd = new { identifier = Id(end) },
            searchProperties = new[] { new { identifier = Id(definition), isActive = true, operation = 1, value = new { objectId = 1 } } },
            values = new { integerProperties = new[] { new { objectId = 1, value = 10 } } }
        });
        var assembly = found.GetProperty("items").EnumerateArray().Single();
        Assert.AreEqual("T1", assembly.GetProperty("name").GetString());
        Assert.AreEqual("P1", assembly.GetProperty("compositionObjects").EnumerateArray().Single().GetProperty("name").GetString());
    }

    /// <summary>
    /// Lets every authorization check pass, reports one Guid per instance as the user id, and
    /// throws if asked for a session provider.
    /// </summary>
    private class User : IPluginAuthorizationService
    {
        private readonly Guid _id = Guid.NewGuid();

        public void CheckAuthorization()
        {
        }

        public Task<Guid> GetCurrentUserId(CancellationToken cancellationToken) => Task.FromResult(_id);

        public Task<IPolynomApiSessionProvider> GetSessionProvider(CancellationToken cancellationToken) => throw new NotSupportedException();
    }
}
