// Stand-in for the catalogue engine: the root of the event log. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventLogRoot : ITimedRecordsGroup
    {
        int AutoClearHistoryStorageTimeInDays { get; set; }

        void ClearLog();

        IEnumerable<IEventRecord> FindEventRecordsContainsMessage(string message);

        IEnumerable<IEventRecord> FindEventRecordsContainsMessage(string message, DateTime startDateTime, DateTime finishDateTime);

        bool IsAutoClearEnabled { get; set; }

        bool IsLoggingEnabledGlobal { get; set; }
    }
}
