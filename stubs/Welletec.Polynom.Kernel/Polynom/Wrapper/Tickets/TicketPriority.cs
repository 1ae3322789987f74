// Stand-in for the catalogue engine: the priority of a ticket. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    public enum TicketPriority
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Maximum = 4
    }
}
