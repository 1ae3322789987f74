// Stand-in for the catalogue engine: the registry of the event log model. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventLogRecordsModelRegistry : IModelRegistry
    {
        IEventRecord CreateEventRecord(ITimedRecordsGroup group, string message, DateTime dateTime, int loggedObjectId, short loggedTypeId, EventRecordTypes type, Guid referenceId);

        ISessionRecordsGroup CreateSessionRecordsGroup(IEventLogRoot root, string moduleName, string machineName, int userObjectId, short userTypeId, DateTime openingDateTime, DateTime closingDateTime, SessionRecordsGroupResult result);

        ITransactionRecordsGroup CreateTransactionRecordsGroup(ITimedRecordsGroup group, DateTime openingDateTime, DateTime closingDateTime, TransactionRecordsGroupResult result);

        IEventLogRoot EventLogRoot { get; }

        IModelObject GetObject(CoreObjectIdentifier identifier);

        void Update();
    }
}
