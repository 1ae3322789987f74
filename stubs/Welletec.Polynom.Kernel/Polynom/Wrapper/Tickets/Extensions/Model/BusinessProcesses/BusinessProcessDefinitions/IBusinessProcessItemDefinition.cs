// Stand-in for the catalogue engine: the definition of a node of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface IBusinessProcessItemDefinition : IModelObject
    {
        ILaneDefinition Lane { get; }

        IModelCollection<IBusinessProcessItemDefinition> NextNodes { get; }
    }
}
