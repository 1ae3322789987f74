// Stand-in for the catalogue engine: the status of a ticket. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    public enum TicketStatus
    {
        None = 0,
        Inactive = 1,
        Canceled = 2,
        Active = 3,
        Returned = 4,
        Rejected = 5,
        Completed = 6
    }
}
