// Stand-in for the catalogue engine: a group of event log records over a time span. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface ITimedRecordsGroup : IRecordsGroup
    {
        DateTime ClosingDateTime { get; }

        DateTime OpeningDateTime { get; }
    }
}
