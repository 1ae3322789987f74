// Stand-in for the catalogue engine: makes tickets and their business processes when tickets are moved between storages. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketMigrationManager : IModelObject
    {
        IModelCollection<ITicketStructureItemContextStorage> AllStoredTicketStructureItemContexts { get; }

        IBusinessProcess CreateBusinessProcess(IBusinessProcessDefinition businessProcessDefinition);

        IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(IUserTask userTask, DateTime dateOfCompletion);

        IFinishEvent CreateFinishEvent(IFinishEventDefinition finishEventDefinition, ILane lane);

        IGateway CreateGateway(IGatewayDefinition gatewayDefinition, ILane lane);

        ILane CreateLane(ILaneDefinition laneDefinition, IBusinessProcess businessProcess);

        ISequenceFlow CreateSequenceFlow(ISequenceFlowDefinition sequenceFlowDefinition, ILane lane);

        IStartEvent CreateStartEvent(IStartEventDefinition startEventDefinition, ILane lane);

        ITicket CreateTicket(IBusinessProcess businessProcess, string structureItemLocation, DateTime dateOfCreation, IUser creator, Guid id, TicketStatus status, DateTime? dateOfStart, DateTime? dateOfCompletion);

        IUserTask CreateUserTask(IUserTaskDefinition userTaskDefinition, ILane lane);

        IBusinessProcessDefinition DefaultBusinessProcessDefinition { get; }

        IBusinessProcess GetBusinessProcess(ITicket ticket);
    }
}
