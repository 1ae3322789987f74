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
        // Event records are read per session, and the messages of every session are gathered. The
        // record is therefore found whichever session wrote it.
        foreach (var session in await log.GetSessionRecords())
        {
            messages.AddRange((await log.GetEventRecords(new IdentifierRequest { ObjectId = session.ObjectId, TypeId = session.TypeId })).Select(t => t.Message));
        }

        Assert.That(messages, Has.Some.Contains("Logged reference"));
    }

    [Test]
    public async Task RecordOfAMadeElementNamesItsUserAndTheElementTest()
    {
        // The login is unique per run, so the Single lookups below match only this run's user and
        // session. The reference, catalog and group names reuse it.
        var login = "Logger" + Guid.NewGuid().ToString("N")[..8];
        await TestServer.Client.GetRequiredService<UserApiClient>().Create(new CreateUserRequest { Login = login, Password = "secret" });
        // Calls made through this user's own client are logged under that user's session.
        await using var user = await TestServer.SignInAsync(login, "secret");
        var reference = await user.GetRequiredService<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = login });
        var catalog = await user.GetRequiredService<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = login });
        var group = await user.GetRequiredService<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = login });
        var element = await user.GetRequiredService<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "Logged element" });

        // What "the current user can" do is read for the one who signed in last: the administrator, for the other tests.
        await (await TestServer.SignInAsync("Administrator", "polynom")).DisposeAsync();
        var log = TestServer.Client.GetRequiredService<EventLogApiClient>();
        // Single requires exactly one session for this login, which the unique login ensures.
        var session = (await log.GetSessionRecords()).Single(t => t.User?.Login == login);
        var record = (await log.GetEventRecords(new IdentifierRequest { ObjectId = session.ObjectId, TypeId = session.TypeId }))
            .Single(t => t.LoggedObject?.ObjectId == element.ObjectId && t.LoggedObject.TypeId == element.TypeId);
        Assert.AreEqual(login, record.User?.Login);
        Assert.AreEqual("Logged element", record.LoggedObject!.Name);
        Assert.AreEqual(login, record.Reference?.Name);
    }
}
