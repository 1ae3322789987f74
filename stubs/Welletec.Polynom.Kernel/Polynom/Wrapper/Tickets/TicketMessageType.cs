// Stand-in for the catalogue engine: the kind of a message of a ticket. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    public enum TicketMessageType
    {
        None = 0,
        Comment = 1,
        SystemEvent = 2
    }
}
