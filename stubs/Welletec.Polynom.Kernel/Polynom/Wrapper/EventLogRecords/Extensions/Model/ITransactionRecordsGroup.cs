// Stand-in for the catalogue engine: the event log records of a transaction. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface ITransactionRecordsGroup
    {
    }
}
