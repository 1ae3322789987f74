// Stand-in for the catalogue engine: an approvement stage of a ticket's business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface IApprovementStage : IAccountableSecurityElementsContainer, IAccountableSecurityElementsContainerOwner, IDeleteable
    {
        IAccountableSecurityElementsContainer Container { get; }

        string Name { get; set; }
    }
}
