// Stand-in for the catalogue engine: a message of a ticket. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketMessage : ITicketMessagesOwner, IDeleteable
    {
        IUser Author { get; }

        string Body { get; set; }

        bool CanEdit { get; }

        DateTime DateOfCreation { get; }

        string Header { get; }

        string HeaderStored { get; }

        bool IsEdited { get; }

        TicketMessageType MessageType { get; }

        ITicketMessagesOwner Owner { get; }
    }
}
