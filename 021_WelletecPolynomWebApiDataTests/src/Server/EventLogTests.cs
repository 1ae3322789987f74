using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class EventLogTests
{
    [Test]
    public async Task EventLogRecordsTheChangesOfTheSessionsTest()
    {
        await TestServer.Client.GetRequiredService<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Logged reference" });
        var log = TestServer.Client.GetRequiredService<EventLogApiClient>();
        var messages = new List<string>();
        foreach (var session in await log.GetSessionRecords())
        {
            messages.AddRange((await log.GetEventRecords(new IdentifierRequest { ObjectId = session.ObjectId, TypeId = session.TypeId })).Select(t => t.Message));
        }

        Assert.That(messages, Has.Some.Contains("Logged reference"));
    }
}
