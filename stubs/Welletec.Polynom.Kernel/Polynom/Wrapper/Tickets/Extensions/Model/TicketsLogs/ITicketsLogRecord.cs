// Stand-in for the catalogue engine: a record of a tickets log. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs
{
    public interface ITicketsLogRecord : IModelObject
    {
        ITicketsLog Log { get; }

        ITicket Ticket { get; }

        DateTime TicketDateOfCompletion { get; }

        string TicketName { get; }

        string TicketNumber { get; }
    }
}
