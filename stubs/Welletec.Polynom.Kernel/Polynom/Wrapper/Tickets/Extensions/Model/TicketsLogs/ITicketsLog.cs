// Stand-in for the catalogue engine: the log of tickets. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs
{
    public interface ITicketsLog
    {
    }
}
