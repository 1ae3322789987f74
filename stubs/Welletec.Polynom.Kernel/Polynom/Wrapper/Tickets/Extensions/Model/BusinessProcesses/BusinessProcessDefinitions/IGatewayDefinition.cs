// Stand-in for the catalogue engine: the definition of a gateway of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IGatewayDefinition : IBusinessProcessItemDefinition
    {
    }
}
