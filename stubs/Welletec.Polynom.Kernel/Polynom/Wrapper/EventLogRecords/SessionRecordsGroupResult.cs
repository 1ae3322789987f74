// Stand-in for the catalogue engine: how a session logged in the event log ended. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords
{
    public enum SessionRecordsGroupResult
    {
        Opened = 0,
        Closed = 1,
        Failed = 2
    }
}
