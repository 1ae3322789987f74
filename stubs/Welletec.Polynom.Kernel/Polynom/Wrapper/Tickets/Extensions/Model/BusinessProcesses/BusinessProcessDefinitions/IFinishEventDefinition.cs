// Stand-in for the catalogue engine: the definition of a finish event. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IFinishEventDefinition
    {
    }
}
