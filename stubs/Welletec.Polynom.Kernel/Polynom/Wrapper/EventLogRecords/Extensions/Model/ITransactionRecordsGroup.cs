// Stand-in for the catalogue engine: the event log records of a transaction. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface ITransactionRecordsGroup : ITimedRecordsGroup, IDeleteable
    {
        string Name { get; }

        TransactionRecordsGroupResult Result { get; }

        IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups { get; }

        TransactionRecordsGroupResult TransactionResult { get; }

        IUser User { get; }
    }
}
