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
        var element = await TreeTests.CreateElementAsync("Ticket nut");
        var tickets = TestServer.Client.GetRequiredService<TicketApiClient>();
        var ticket = await tickets.Create(new CreateTicketRequest { Name = "Wrong thread of the nut", TicketObject = element, FileNames = [], Properties = [] });
        Assert.AreEqual("Ticket nut", ticket.TicketObject.Name);

        var comment = await tickets.CreateComment(new CreateCommentTicketRequest { Source = ticket, Text = "M10, not M12" });
        Assert.AreEqual("M10, not M12", comment.Body);

        await tickets.Revoke(new RevokeTicketRequest { TicketId = ticket.ObjectId, Note = "measured again" });
        Assert.AreEqual(TicketStatus.Canceled, (await tickets.GetById(new GetByIdRequest { ObjectId = ticket.ObjectId, TypeId = ticket.TypeId })).Status);

        var found = await TestServer.Client.GetRequiredService<SearchApiClient>().ExecuteTicketSearch(
            new ExecuteSearchTicketRequest { SearchText = "thread of the nut", PageNumber = 1, PageSize = 20 });
        Assert.That(found.Select(t => t.ObjectId), Does.Contain(ticket.ObjectId));
    }
}
