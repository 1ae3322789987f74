// Stand-in for the catalogue engine: the tickets manager. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketsManager
    {
    }
}
