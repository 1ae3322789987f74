// Stand-in for the catalogue engine: a record of the tickets log. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs
{
    public interface ITicketsLogRecord
    {
    }
}
