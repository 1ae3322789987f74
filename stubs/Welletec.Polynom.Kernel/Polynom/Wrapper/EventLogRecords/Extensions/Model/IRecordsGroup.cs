// Stand-in for the catalogue engine: a group of event log records. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IRecordsGroup
    {
    }
}
