// Stand-in for the catalogue engine: the registry of the event log model. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventLogRecordsModelRegistry
    {
    }
}
