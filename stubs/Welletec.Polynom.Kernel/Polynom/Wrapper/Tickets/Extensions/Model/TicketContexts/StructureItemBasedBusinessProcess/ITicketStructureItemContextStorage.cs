// Stand-in for the catalogue engine: the stored structure item context of a ticket. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface ITicketStructureItemContextStorage
    {
    }
}
