// Stand-in for the catalogue engine: what a ticket asks for. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets
{
    public enum TicketNature
    {
        None = 0,
        Addition = 1,
        Changing = 2,
        Deletion = 3
    }
}
