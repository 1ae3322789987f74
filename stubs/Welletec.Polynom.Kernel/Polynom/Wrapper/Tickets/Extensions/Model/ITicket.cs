// Stand-in for the catalogue engine: a ticket. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicket
    {
    }
}
