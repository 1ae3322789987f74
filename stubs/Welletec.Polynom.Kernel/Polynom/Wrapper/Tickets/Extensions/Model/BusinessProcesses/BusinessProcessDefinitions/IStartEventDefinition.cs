// Stand-in for the catalogue engine: the definition of a start event. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IStartEventDefinition
    {
    }
}
