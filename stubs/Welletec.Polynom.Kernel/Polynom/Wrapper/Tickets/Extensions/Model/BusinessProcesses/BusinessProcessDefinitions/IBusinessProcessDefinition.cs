// Stand-in for the catalogue engine: the definition of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IBusinessProcessDefinition : IModelObject
    {
        IFinishEventDefinition FinishEvent { get; }

        IModelCollection<ILaneDefinition> Lanes { get; }

        IStartEventDefinition StartEvent { get; }
    }
}
