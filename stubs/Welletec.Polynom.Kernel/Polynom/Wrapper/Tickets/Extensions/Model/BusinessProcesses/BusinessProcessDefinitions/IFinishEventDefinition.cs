// Stand-in for the catalogue engine: the definition of the finish event of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IFinishEventDefinition : IBusinessProcessItemDefinition
    {
    }
}
