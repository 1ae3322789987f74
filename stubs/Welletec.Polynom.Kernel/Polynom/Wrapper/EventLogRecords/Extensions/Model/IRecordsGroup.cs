// Stand-in for the catalogue engine: a group of event log records. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IRecordsGroup : IModelObject
    {
        IModelCollection<ITimedRecordsGroup> Children { get; }

        IModelCollection<IEventRecord> EventRecords { get; }
    }
}
