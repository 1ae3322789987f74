// Stand-in for the catalogue engine: a record of the event log. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventRecord : IModelObject
    {
        DateTime DateTime { get; }

        IModelObject LoggedObject { get; }

        int LoggedObjectId { get; }

        short LoggedTypeId { get; }

        string Message { get; }

        IReference Reference { get; }

        TransactionRecordsGroupResult Result { get; }

        EventRecordTypes Type { get; }

        IUser User { get; }
    }
}
