// Stand-in for the catalogue engine: a node of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcessItem : IModelObject
    {
        void AddNextNode(IBusinessProcessItem nextNode);

        IBusinessProcess BusinessProcess { get; }

        IBusinessProcessItemDefinition Definition { get; }

        ILane Lane { get; }

        IModelCollection<IBusinessProcessItem> NextNodes { get; }
    }
}
