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
        StringAssert.Contains("<h1>", await client.GetStringAsync("/docs/"));
    }
}
