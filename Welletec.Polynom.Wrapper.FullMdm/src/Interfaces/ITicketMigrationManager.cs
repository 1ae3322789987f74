/*
 * Declares operations for building tickets and their business processes piece by piece. A business
 * process is created from a definition, lanes are created within a process, and start and finish
 * events, gateways, sequence flows and user tasks are created within a lane. A ticket is then
 * created and bound to a process. Every creation method is marked Unsafe, and CreateTicket takes
 * an explicit id, creator, status and creation date.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    public partial interface ITicketMigrationManager : IApiObject
    {
        new Tickets.Extensions.Model.ITicketMigrationManager WrapperTicketMigrationManager { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IBusinessProcess CreateBusinessProcess(IBusinessProcessDefinition businessProcessDefinition);

        /// <summary>
        /// A definition a caller can pass to CreateBusinessProcess.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IBusinessProcessDefinition DefaultBusinessProcessDefinition { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        ILane CreateLane(ILaneDefinition laneDefinition, IBusinessProcess businessProcess);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IFinishEvent CreateFinishEvent(IFinishEventDefinition finishEventDefinition, ILane lane);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IGateway CreateGateway(IGatewayDefinition gatewayDefinition, ILane lane);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        ISequenceFlow CreateSequenceFlow(ISequenceFlowDefinition sequenceFlowDefinition, ILane lane);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IUserTask CreateUserTask(IUserTaskDefinition userTaskDefinition, ILane lane);

        /// <summary>
        /// dateOfStart and dateOfCompletion default to null, while ITicket exposes those dates as
        /// non-nullable DateTime.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        ITicket CreateTicket(
            IBusinessProcess businessProcess
            , string structureItemLocation
            , DateTime dateOfCreation
            , IUser creator
            , Guid id
            , Enums.TicketStatus status
            , DateTime? dateOfStart = null
            , DateTime? dateOfCompletion = null
        );

        /// <summary>
        /// Also marked Unsafe, though it only takes a ticket and returns a process.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IBusinessProcess GetBusinessProcess(ITicket ticket);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IStartEvent CreateStartEvent(IStartEventDefinition startEventDefinition, ILane lane);

        IModelCollection<ITicketStructureItemContextStorage> AllStoredTicketStructureItemContexts { get; }

        /// <summary>
        /// Takes an existing user task, so it comes after CreateUserTask.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(IUserTask userTask, DateTime dateOfCompletion);
    }
}
