// Stand-in for the catalogue engine: an owner of ticket messages. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketMessagesOwner
    {
    }
}
