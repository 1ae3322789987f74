/*
 * Checks through the event log API that changes made by signed-in sessions are recorded and can be
 * found again. The first two tests make objects, with the shared TestServer client or with a user
 * signed in for the test, then read every session record and the event records of one or all
 * sessions. Because the server state is shared with the other fixtures, they search by a name, a
 * login or an object identifier rather than by counts or positions. The third test sets a logged
 * length twice and checks that the second value is the one stored.
 */
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class EventLogTests
{
    [Test]
    public async Task EventLogRecordsTheChangesOfTheSessionsTest()
    {
        // The reference is made before the log is read, so that its creation is among the records
        // gathered below, and its name is what the final assertion searches for.
        await TestServer.Client.GetRequiredService<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = "Logged reference" });
        var log = TestServer.Client.GetRequiredService<EventLogApiClient>();
        var messages = new List<string>();
        // Events are read one session at a time, so every session returned is visited and all of
        // their messages are put into one list.
        foreach (var session in await log.GetSessionRecords())
        {
            messages.AddRange((await log.GetEventRecords(new IdentifierRequest { ObjectId = session.ObjectId, TypeId = session.TypeId })).Select(t => t.Message));
        }

        // Has.Some.Contains passes when at least one message holds the name as a substring, so
        // records left by other tests do not make it fail.
        Assert.That(messages, Has.Some.Contains("Logged reference"));
    }

    [Test]
    public async Task RecordOfAMadeElementNamesItsUserAndTheElementTest()
    {
        // The "N" format gives the GUID as 32 hexadecimal digits and [..8] keeps the first eight,
        // so the login differs between runs and the session lookup below matches only this user.
        var login = "Logger" + Guid.NewGuid().ToString("N")[..8];
        await TestServer.Client.GetRequiredService<UserApiClient>().Create(new CreateUserRequest { Login = login, Password = "secret" });
        // The creates below go through this user's own service provider, so the log names this
        // user and not the shared client's user.
        await using var user = await TestServer.SignInAsync(login, "secret");
        var reference = await user.GetRequiredService<ReferenceApiClient>().Create(new CreateReferenceRequest { Name = login });
        var catalog = await user.GetRequiredService<ElementCatalogApiClient>().Create(new CreateElementCatalogRequest { Reference = reference, Name = login });
        var group = await user.GetRequiredService<ElementGroupApiClient>().Create(new CreateElementGroupRequest { ParentGroup = catalog, Name = login });
        var element = await user.GetRequiredService<ElementApiClient>().Create(new CreateElementRequest { ParentGroup = group, Name = "Logged element" });

        // What "the current user can" do is read for the one who signed in last: the administrator, for the other tests.
        await (await TestServer.SignInAsync("Administrator", "polynom")).DisposeAsync();
        var log = TestServer.Client.GetRequiredService<EventLogApiClient>();
        // Single throws if no session, or more than one session, belongs to the new login.
        var session = (await log.GetSessionRecords()).Single(t => t.User?.Login == login);
        // The record is matched on both the object id and the type id of the made element, the
        // pair every request here uses to name an object.
        var record = (await log.GetEventRecords(new IdentifierRequest { ObjectId = session.ObjectId, TypeId = session.TypeId }))
            .Single(t => t.LoggedObject?.ObjectId == element.ObjectId && t.LoggedObject.TypeId == element.TypeId);
        Assert.AreEqual(login, record.User?.Login);
        Assert.AreEqual("Logged element", record.LoggedObject!.Name);
        // The record's Reference is the reference that the element was made under, which was given
        // the login as its name.
        Assert.AreEqual(login, record.Reference?.Name);
    }

    [Test]
    public async Task ChangeThatReadsInTheLogAsTheOldValueIsStillMadeTest()
    {
        // Builds the length step by step: a measure entity, a unit of that entity set as its basic
        // unit, a property definition group, and a double property definition tied to the entity.
        var entities = TestServer.Client.GetRequiredService<MeasureEntityApiClient>();
        var entity = await entities.Create();
        // The unit is created from the entity's identifier, so it belongs to the entity just made
        // and can become its basic unit.
        var unit = await TestServer.Client.GetRequiredService<MeasureUnitApiClient>().Create(new IdentifierRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId });
        await entities.Update(new UpdateMeasureEntityRequest { ObjectId = entity.ObjectId, TypeId = entity.TypeId, BasicUnit = new IdentifierRequest { ObjectId = unit.ObjectId, TypeId = unit.TypeId } });
        var group = await TestServer.Client.GetRequiredService<PropertyDefinitionGroupApiClient>().Create(new CreatePropertyDefinitionGroupRequest
            { Parent = await TestServer.Client.GetRequiredService<PropertyDefinitionCatalogApiClient>().Get(), GroupName = "Logged lengths" });
        var length = await TestServer.Client.GetRequiredService<PropertyDefinitionApiClient>().Create(new CreatePropertyDefinitionRequest
            { GroupId = group.ObjectId, TypeId = IdentifiableObjectType.DoublePropertyDefinition, Name = "Logged length", Code = "LOGLEN", Description = "", MeasureEntityId = entity.ObjectId });
        // The overload of ElementOfConceptAsync that takes definitions gives an element realizing
        // a concept whose only property source is the length.
        var (element, concept) = await PropertyValueTests.ElementOfConceptAsync("Logged length", length);
        var owners = TestServer.Client.GetRequiredService<PropertyOwnerApiClient>();
        var owner = new IdentifierRequest { ObjectId = element.ObjectId, TypeId = element.TypeId };

        // The log reads a length converted into its unit, which the stand-in engine gives as 0 for both: the change is still made.
        foreach (var value in new[] { 5, 6 })
        {
            // Each call puts the value under the request-local id 1, which Item(concept, length,
            // 1) points to, so the second call writes 6 over the 5.
            await owners.SetPropertyValues(new SetPropertyValuesRequest
            {
                Owner = owner, Properties = [PropertyValueTests.Item(concept, length, 1)],
                Values = new AblePropertyValuesRequest { DoubleProperties = new([new DoublePropertyValueRequest { ObjectId = 1, Value = new DoubleValue { Value = value, MeasureUnit = unit } }]) }
            });
        }

        // Only one double value is left, and it is 6, so the second set was not skipped even
        // though the log reads both values the same.
        Assert.AreEqual(6, (await owners.GetProperties(new GetPropertiesRequest { Owner = owner })).Values.DoubleProperties.Value!.Single().Value!.Value);
    }
}
