// Stand-in for the catalogue engine: what a container of accountable security elements belongs to. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface IAccountableSecurityElementsContainerOwner : IModelObject
    {
    }
}
