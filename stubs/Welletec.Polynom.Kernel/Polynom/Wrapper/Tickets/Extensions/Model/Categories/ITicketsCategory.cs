// Stand-in for the catalogue engine: a category of tickets. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories
{
    public interface ITicketsCategory : IModelObject
    {
        IModelCollection<ITicket> Tickets { get; }

        IModelCollection<ITicket> UnreadTickets { get; }
    }
}
