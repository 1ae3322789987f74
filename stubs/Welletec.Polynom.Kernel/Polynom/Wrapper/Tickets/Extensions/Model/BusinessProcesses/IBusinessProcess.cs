// Stand-in for the catalogue engine: the business process of a ticket. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses
{
    public interface IBusinessProcess : IModelObject
    {
        IBusinessProcessContext Context { get; }

        IBusinessProcessItem CurrentNode { get; set; }

        IFinishEvent FinishEvent { get; }

        IModelCollection<ILane> Lanes { get; }

        IStartEvent StartEvent { get; }
    }
}
