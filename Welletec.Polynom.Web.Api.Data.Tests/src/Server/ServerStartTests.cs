using System.Net.Http;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class ServerStartTests
{
    [Test]
    public async Task TheServerStartsAndAnswersTest()
    {
        // The server of the test run (TestServer), started on its shipped settings; its stop is checked when the run ends.
        using var client = new HttpClient { BaseAddress = TestServer.Url };
        Assert.AreEqual(200, (int)(await client.GetAsync("/health")).StatusCode);
        StringAssert.Contains("<h1>", await client.GetStringAsync("/"));
        StringAssert.Contains("\"openapi\"", await client.GetStringAsync("/swagger/root/swagger.json"));
        // The API's own document names every route, the plug-ins' among them.
        StringAssert.Contains("/api/v1/tool-assembly/get-compability-objects", await client.GetStringAsync("/swagger/v1/swagger.json"));
        StringAssert.Contains("<h1>", await client.GetStringAsync("/docs/"));
    }
}
