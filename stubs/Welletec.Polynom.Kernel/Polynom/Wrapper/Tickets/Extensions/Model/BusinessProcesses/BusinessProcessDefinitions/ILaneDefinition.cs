// Stand-in for the catalogue engine: the definition of a lane of a business process. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions
{
    public interface ILaneDefinition : IModelObject
    {
        IBusinessProcessDefinition BusinessProcess { get; }

        IModelCollection<IBusinessProcessItemDefinition> BusinessProcessItems { get; }

        LaneDefinitionType LaneDefinitionType { get; }

        string Nature { get; }

        LanePermissions Permissions { get; }
    }
}
