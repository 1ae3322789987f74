// Stand-in for the catalogue engine: the definition of a sequence flow. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface ISequenceFlowDefinition
    {
    }
}
