// Stand-in for the catalogue engine: something tickets' messages belong to. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketMessagesOwner : IModelObject
    {
        bool CanComment { get; }

        ITicketMessage CreateComment(string body);

        IModelCollection<ITicketMessage> Messages { get; }

        ITicket OwnerTicket { get; }
    }
}
