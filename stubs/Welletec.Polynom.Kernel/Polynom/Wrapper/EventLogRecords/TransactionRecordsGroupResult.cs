// Stand-in for the catalogue engine: how a transaction logged in the event log ended. Not the real engine.
namespace Welletec.Polynom.Wrapper.EventLogRecords
{
    public enum TransactionRecordsGroupResult
    {
        Undefined = 0,
        Commited = 1,
        RolledBack = 2
    }
}
