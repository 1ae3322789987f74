// Stand-in for the catalogue engine: the event log records of a session. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface ISessionRecordsGroup : ITimedRecordsGroup, IDeleteable
    {
        string MachineName { get; }

        string ModuleName { get; }

        SessionRecordsGroupResult SessionResult { get; }

        IModelCollection<ITransactionRecordsGroup> TransactionRecordsGroups { get; }

        IUser User { get; }
    }
}
