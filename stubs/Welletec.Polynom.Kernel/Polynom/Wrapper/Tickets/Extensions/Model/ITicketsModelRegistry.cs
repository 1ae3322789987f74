// Stand-in for the catalogue engine: the registry of the tickets model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketsModelRegistry
    {
    }
}
