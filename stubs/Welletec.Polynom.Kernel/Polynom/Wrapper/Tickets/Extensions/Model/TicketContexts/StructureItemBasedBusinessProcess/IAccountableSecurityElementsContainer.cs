// Stand-in for the catalogue engine: a container of the security elements accountable for a step of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess
{
    public interface IAccountableSecurityElementsContainer : IModelObject
    {
        IAccountableSecurityElementsContainerOwner AccountableSecurityElementsContainerOwner { get; }

        bool AddSecurityElement(ISecurityElement securityElement);

        bool CanAddSecurityElement(ISecurityElement securityElement);

        bool CanRemoveSecurityElement(ISecurityElement securityElement);

        bool IsReadOnly { get; }

        bool RemoveSecurityElement(ISecurityElement securityElement);

        IModelCollection<ISecurityElement> SecurityElements { get; }
    }
}
