// Stand-in for the catalogue engine: the definition of a sequence flow of a business process. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface ISequenceFlowDefinition : IBusinessProcessItemDefinition
    {
        int CommandIconCode { get; }

        string CommandName { get; }
    }
}
