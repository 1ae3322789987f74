// Stand-in for the catalogue engine: an owner of containers of accountable security elements. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface IAccountableSecurityElementsContainerOwner
    {
    }
}
