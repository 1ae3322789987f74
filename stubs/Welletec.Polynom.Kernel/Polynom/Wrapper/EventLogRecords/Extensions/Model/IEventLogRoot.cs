// Stand-in for the catalogue engine: the root of the event log. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model
{
    public interface IEventLogRoot : IModelObject
    {
    }
}
