// Stand-in for the catalogue engine: the root of the event log. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventLogRoot
    {
    }
}
