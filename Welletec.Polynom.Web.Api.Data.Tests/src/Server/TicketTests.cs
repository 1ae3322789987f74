/*
 * Exercises the ticket API end to end through the shared, signed-in test client. Each test makes a
 * fresh element with TreeTests.CreateElementAsync and opens a ticket on it. It then drives
 * comments, revocation, search, business-process commands, hand-over or renaming. Every follow-up
 * call addresses the ticket by the ObjectId and TypeId returned from Create. The tests check
 * results by reading the ticket back with GetById or GetHistory rather than trusting the local
 * ticket object.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Services;

namespace Welletec.Polynom.Web.Api.Data.Tests.Server;

[TestFixture]
public class TicketTests
{
    [Test]
    public async Task TicketOnAnElementIsCommentedRevokedAndFoundTest()
    {
        // The element's name is unique to this test and is checked again on the ticket's object
        // after creation.
        var element = await TreeTests.CreateElementAsync("Ticket nut");
        var tickets = TestServer.Client.GetRequiredService<TicketApiClient>();
        // The ticket is opened with empty file and property collections; TicketObject links it to
        // the element, and the server returns that element's name on the new ticket.
        var ticket = await tickets.Create(new CreateTicketRequest { Name = "Wrong thread of the nut", TicketObject = element, FileNames = [], Properties = [] });
        Assert.AreEqual("Ticket nut", ticket.TicketObject.Name);

        // The whole ticket is passed as Source; the comment's text comes back as Body.
        var comment = await tickets.CreateComment(new CreateCommentTicketRequest { Source = ticket, Text = "M10, not M12" });
        Assert.AreEqual("M10, not M12", comment.Body);

        // Revoking needs only the ticket id and a note. The status is then read back fresh,
        // because the local ticket still holds the status it had at creation.
        await tickets.Revoke(new RevokeTicketRequest { TicketId = ticket.ObjectId, Note = "measured again" });
        Assert.AreEqual(TicketStatus.Canceled, (await tickets.GetById(new GetByIdRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId })).Status);

        // Searches for part of the ticket's name on the first page of 20. The assertion only
        // requires this ticket to be among the hits, so other tickets in the shared storage do not
        // disturb it.
        var found = await TestServer.Client.GetRequiredService<SearchApiClient>().ExecuteTicketSearch(
            new ExecuteSearchTicketRequest { SearchText = "thread of the nut", PageNumber = 1, PageSize = 20 });
        Assert.That(found.Select(t => t.ObjectId), Does.Contain(ticket.ObjectId));
    }

    [Test]
    public async Task TicketIsMovedThroughItsBusinessProcessWithItsHistoryTest()
    {
        var element = await TreeTests.CreateElementAsync("Process nut");
        var tickets = TestServer.Client.GetRequiredService<TicketApiClient>();
        var ticket = await tickets.Create(new CreateTicketRequest { Name = "Nut to review", TicketObject = element, FileNames = [], Properties = [] });
        // A tuple compares creator, accountable user, status and creation day in one assertion;
        // both users are the signed-in Administrator.
        Assert.AreEqual(("Administrator", "Administrator", TicketStatus.Active, DateTime.Today),
            (ticket.Creator.Login, ticket.CurrentAccountableUser.Login, ticket.Status, ticket.DateOfCreation.Date));
        // This comment becomes the second entry of the history checked below.
        await tickets.CreateComment(new CreateCommentTicketRequest { Source = ticket, Text = "Looks loose" });

        // The shipped process: "Review" (Accept, Return), then 017's hand-over; "Return" leads to "Rework" (Send for review).
        var id = new IdentifierRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId };
        // Take(2) compares only the first two commands, so commands listed after them do not
        // affect the check.
        CollectionAssert.AreEqual(new[] { "Accept", "Return" }, (await tickets.GetBusinessProcessCommands(id)).Take(2).Select(t => t.Name));
        // Command numbers are 1-based positions in the current command list. 2 (Return) leads to
        // Rework, 1 there (Send for review) leads back to Review, and 1 again (Accept) completes
        // the ticket.
        foreach (var (command, note) in new[] { (2, "thread too short"), (1, "recut"), (1, "fine") })
        {
            // Each note is stored as the body of a history entry.
            await tickets.ExecuteBusinessProcessCommand(new ExecuteBusinessProcessCommandTicketRequest { TicketId = ticket.ObjectId, CommandNumber = command, Note = note });
        }

        Assert.AreEqual(TicketStatus.Completed, (await tickets.GetById(new GetByIdRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId })).Status);
        // Both system events and user comments are requested, so the list mixes them in the order
        // they happened.
        var history = await tickets.GetHistory(new GetHistoryTicketRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId, SystemEvents = true, UsersComments = true });
        // The first entry has an empty body; it is followed by the user comment and the three
        // command notes in the order they were given.
        CollectionAssert.AreEqual(new[] { "", "Looks loose", "thread too short", "recut", "fine" }, history.Select(t => t.Body));
        // Entry 1 is the user comment, written by the signed-in Administrator.
        Assert.AreEqual("Administrator", history[1].Author.Login);
    }

    [Test]
    public async Task HandOverChangesTheAccountableUserAndAnUnknownCommandIsNotFoundTest()
    {
        var element = await TreeTests.CreateElementAsync("Handed nut");
        var tickets = TestServer.Client.GetRequiredService<TicketApiClient>();
        var ticket = await tickets.Create(new CreateTicketRequest { Name = "Nut to hand over", TicketObject = element, FileNames = [], Properties = [] });
        // A new user who will receive the ticket through the hand-over command.
        var reviewer = await TestServer.Client.GetRequiredService<UserApiClient>().Create(new CreateUserRequest { Login = "NutReviewer", Password = "secret" });
        // Commands are listed while the ticket is in Review; the hand-over is the last of them, so
        // its number is commands.Count.
        var commands = await tickets.GetBusinessProcessCommands(new IdentifierRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId });

        // UserId names the user who becomes accountable; the other commands in this fixture run
        // without it.
        await tickets.ExecuteBusinessProcessCommand(new ExecuteBusinessProcessCommandTicketRequest
            { TicketId = ticket.ObjectId, CommandNumber = commands.Count, Note = "yours", UserId = reviewer.ObjectId });
        Assert.AreEqual("NutReviewer", (await tickets.GetById(new GetByIdRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId })).CurrentAccountableUser.Login);

        // A number one past the last command matches no command. The server answers 404, and the
        // client raises it as an HttpRequestException that carries the status code.
        var unknown = Assert.ThrowsAsync<HttpRequestException>(() => tickets.ExecuteBusinessProcessCommand(
            new ExecuteBusinessProcessCommandTicketRequest { TicketId = ticket.ObjectId, CommandNumber = commands.Count + 1 }));
        Assert.AreEqual(HttpStatusCode.NotFound, unknown.StatusCode);
    }

    [Test]
    public async Task RenamingATicketKeepsItsObjectTest()
    {
        var element = await TreeTests.CreateElementAsync("Renamed nut");
        var tickets = TestServer.Client.GetRequiredService<TicketApiClient>();
        var ticket = await tickets.Create(new CreateTicketRequest { Name = "Nut", TicketObject = element, FileNames = [], Properties = [] });

        // Only the id, type and new name are sent. The check below shows that the ticket keeps its
        // link to the element anyway.
        var renamed = await tickets.Update(new UpdateTicketRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId, Name = "Nut with a burr" });
        // The null-conditional turns a lost object into a failed comparison instead of a
        // NullReferenceException.
        Assert.AreEqual(("Nut with a burr", "Renamed nut"), (renamed.Name, renamed.TicketObject?.Name));
    }
}
