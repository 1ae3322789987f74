// Stand-in for the catalogue engine: the log of the completed tickets of an object. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs
{
    public interface ITicketsLog : IModelObject
    {
        IModelCollection<ITicketsLogRecord> CompletedTicketRecords { get; }

        IModelObject Owner { get; }
    }
}
