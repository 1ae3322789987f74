// Stand-in for the catalogue engine: the kinds of event log records. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords
{
    public enum EventRecordTypes
    {
        Event,
        Error
    }
}
