/*
 * Wraps a tickets-model migration manager so that import code can rebuild business processes and
 * tickets through FullMdm interfaces. Each creation method, and GetBusinessProcess, first calls
 * Registry.CheckAdminAndImportAllowed, then unwraps its FullMdm arguments to their Wrapper*
 * components, delegates to WrapperTicketMigrationManager, and converts the result back through a
 * typed Registry.Factory method. The arguments fix the call order. A business process must exist
 * before a lane can be created, and a lane must exist before start and finish events, gateways,
 * sequence flows or user tasks can be created on it. A ticket needs a business process and a
 * creator user. DefaultBusinessProcessDefinition and AllStoredTicketStructureItemContexts are read
 * without the admin/import check.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using IBusinessProcessDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessDefinition;
using IFinishEventDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFinishEventDefinition;
using IGatewayDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGatewayDefinition;
using ILaneDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILaneDefinition;
using ISequenceFlowDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISequenceFlowDefinition;
using IStartEventDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStartEventDefinition;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
using ITicketMigrationManager = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMigrationManager;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;
using IUserTaskDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUserTaskDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Менеджер миграции задач
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TicketMigrationManager : ApiObject, ITicketMigrationManager
    {
        #region Fields

        /// <summary>
        /// Null until AllStoredTicketStructureItemContexts is first read. After that it caches the
        /// collection member, so every read returns the same wrapped collection.
        /// </summary>
        private ICollectionWrappingMember<ITicketStructureItemContextStorage>
            _allStoredTicketStructureItemContextsMember;

        /// <summary>
        /// Конструктор
        /// </summary>
        public TicketMigrationManager(
            Tickets.Extensions.Model.ITicketMigrationManager wrapperTicketMigrationManager,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper,
            IFullMdmRegistry registry) : base(
            subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first, because the subscription and the identifier lookup both dereference
            // it.
            WrapperTicketMigrationManager = wrapperTicketMigrationManager;

            // Subscribes to the wrapped manager with a fresh SubscriptionInfo in
            // SubscriptionMode.Promanent.
            MainPropertySubscriber.SubscribeTo(WrapperTicketMigrationManager, new SubscriptionInfo(),
                SubscriptionMode.Promanent);
            // The Identifier is set only when ObjectType has a member named exactly
            // "TicketMigrationManager". It combines that member with the wrapped manager's
            // ObjectId.
            if (Enum.TryParse(nameof(TicketMigrationManager), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperTicketMigrationManager.ObjectId);
        }

        #endregion

        #region ITicketMigrationManager Members

        #region Public members

        #region Public Properties

        /// <summary>
        /// Компонента менеджера миграции задач
        /// </summary>
        public Tickets.Extensions.Model.ITicketMigrationManager WrapperTicketMigrationManager { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Создать новый бизнес-процесс
        /// </summary> 
        public IBusinessProcess CreateBusinessProcess(IBusinessProcessDefinition businessProcessDefinition)
        {
            // The check runs before the definition is unwrapped, so the wrapped manager is reached
            // only after the check has returned.
            Registry.CheckAdminAndImportAllowed();

            // Reading WrapperBusinessProcessDefinition on a null argument throws
            // NullReferenceException before the wrapped manager is called.
            var wrapperBusinessProcess =
                WrapperTicketMigrationManager.CreateBusinessProcess(businessProcessDefinition
                    .WrapperBusinessProcessDefinition);
            // Uses the dedicated CreateBusinessProcess factory method, so no "as" cast is involved
            // here.
            return Registry.Factory.CreateBusinessProcess(wrapperBusinessProcess);
        }


        /// <summary>
        /// Дефолтный бизнес-процесс
        /// </summary>
        public IBusinessProcessDefinition DefaultBusinessProcessDefinition =>
            Registry.Factory.CreateBusinessProcessDefinition(WrapperTicketMigrationManager
                .DefaultBusinessProcessDefinition);

        /// <summary>
        /// Создать дорожку
        /// </summary>
        public ILane CreateLane(ILaneDefinition laneDefinition, IBusinessProcess businessProcess)
        {
            // The lane methods require admin/import permission just as process creation does.
            Registry.CheckAdminAndImportAllowed();
            // The lane is created inside the given business process, so that process must already
            // exist (for example, one returned by CreateBusinessProcess).
            var lane =
                WrapperTicketMigrationManager.CreateLane(laneDefinition.WrapperLaneDefinition,
                    businessProcess.WrapperBusinessProcess);
            // Returns a FullMdm lane that later calls pass to CreateStartEvent, CreateFinishEvent,
            // CreateGateway, CreateSequenceFlow and CreateUserTask.
            return Registry.Factory.CreateLane(lane);
        }


        /// <summary>
        /// Создать финальное событие
        /// </summary>
        public IFinishEvent CreateFinishEvent(IFinishEventDefinition finishEventDefinition, ILane lane)
        {
            // Guarded by the same admin/import check as the other creation methods.
            Registry.CheckAdminAndImportAllowed();
            // The finish event is attached to the lane's wrapped component; the definition
            // supplies its type data.
            var finishEvent =
                WrapperTicketMigrationManager.CreateFinishEvent(finishEventDefinition.WrapperFinishEventDefinition,
                    lane.WrapperLane);
            return Registry.Factory.CreateFinishEvent(finishEvent);
        }


        /// <summary>
        /// Создать шлюз
        /// </summary>
        public IGateway CreateGateway(IGatewayDefinition gatewayDefinition, ILane lane)
        {
            // Guarded by the same admin/import check.
            Registry.CheckAdminAndImportAllowed();
            // The gateway is placed on the given lane, following the same definition-plus-lane
            // pattern as the event methods.
            var gateway =
                WrapperTicketMigrationManager.CreateGateway(gatewayDefinition.WrapperGatewayDefinition,
                    lane.WrapperLane);
            return Registry.Factory.CreateGateway(gateway);
        }


        /// <summary>
        /// Создать связь
        /// </summary>
        public ISequenceFlow CreateSequenceFlow(ISequenceFlowDefinition sequenceFlowDefinition, ILane lane)
        {
            // Guarded by the same admin/import check.
            Registry.CheckAdminAndImportAllowed();
            // The sequence flow is created on a lane rather than between two nodes; what it
            // connects comes from the definition.
            var sequenceFlow =
                WrapperTicketMigrationManager.CreateSequenceFlow(sequenceFlowDefinition.WrapperSequenceFlowDefinition,
                    lane.WrapperLane);
            return Registry.Factory.CreateSequenceFlow(sequenceFlow);
        }

        /// <summary>
        /// Создать пользовательскую задачу
        /// </summary>
        public IUserTask CreateUserTask(IUserTaskDefinition userTaskDefinition, ILane lane)
        {
            // Guarded by the same admin/import check.
            Registry.CheckAdminAndImportAllowed();
            // Both the user-task definition and the lane are unwrapped before the call.
            var userTask =
                WrapperTicketMigrationManager.CreateUserTask(userTaskDefinition.WrapperUserTaskDefinition,
                    lane.WrapperLane);
            return Registry.Factory.CreateUserTask(userTask);
        }


        /// <summary>
        /// Создать задачу
        /// </summary>
        public ITicket CreateTicket(
            IBusinessProcess businessProcess,
            string structureItemLocation,
            DateTime dateOfCreation,
            IUser creator,
            Guid id,
            TicketStatus status,
            DateTime? dateOfStart = null,
            DateTime? dateOfCompletion = null
        )
        {
            // Ticket creation is guarded by the same admin/import check as structure creation.
            Registry.CheckAdminAndImportAllowed();

            // The caller supplies the id, creation date and status, so imported tickets keep their
            // source values. The status is mapped through EnumConverter.FromTicketStatus. The
            // start and completion dates are passed on as given, and stay null when they are
            // omitted.
            var ticket =
                WrapperTicketMigrationManager.CreateTicket(businessProcess.WrapperBusinessProcess,
                    structureItemLocation, dateOfCreation, creator.WrapperUser, id,
                    EnumConverter.FromTicketStatus(status), dateOfStart, dateOfCompletion);
            // Converted through the typed CreateTicket factory method.
            return Registry.Factory.CreateTicket(ticket);
        }


        /// <summary>
        /// Получить бизнес-процесс задачи
        /// </summary>
        public IBusinessProcess GetBusinessProcess(ITicket ticket)
        {
            // Even this read-only lookup requires admin/import permission.
            Registry.CheckAdminAndImportAllowed();

            // The ticket is unwrapped through WrapperTicket, so a null ticket throws
            // NullReferenceException at this point.
            var businessProcess =
                WrapperTicketMigrationManager.GetBusinessProcess(ticket.WrapperTicket);
            return Registry.Factory.CreateBusinessProcess(businessProcess);
        }


        /// <summary>
        /// Создать начальное событие
        /// </summary>
        public IStartEvent CreateStartEvent(IStartEventDefinition startEventDefinition, ILane lane)
        {
            Registry.CheckAdminAndImportAllowed();

            // The start event is created on the given lane, in the same way as the finish event.
            var startEvent = WrapperTicketMigrationManager.CreateStartEvent(startEventDefinition.WrapperStartEventDefinition, lane.WrapperLane);
            return Registry.Factory.CreateStartEvent(startEvent);
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Все сохраненные контексты структурных элементов
        /// </summary>
        public IModelCollection<ITicketStructureItemContextStorage> AllStoredTicketStructureItemContexts => (_allStoredTicketStructureItemContextsMember ??= Registry.Factory.CreateCollectionMember<Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage, ITicketStructureItemContextStorage>(WrapperTicketMigrationManager.AllStoredTicketStructureItemContexts, this)).Collection;

        /// <summary>
        /// Создать сохраненный элемент бизнес-процесса для фильтрации плиток
        /// </summary>
        public IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(IUserTask userTask,
            DateTime dateOfCompletion)
        {
            // Guarded by the same admin/import check, although this member is grouped with the
            // internal properties.
            Registry.CheckAdminAndImportAllowed();
            // The stored display item is built from the user task's wrapped component and the
            // completion date passed in.
            var createBusinessProcessDisplayItemStored =
                WrapperTicketMigrationManager.CreateBusinessProcessDisplayItemStored(userTask.WrapperUserTask,
                    dateOfCompletion);
            return Registry.Factory.CreateBusinessProcessDisplayItemStored(createBusinessProcessDisplayItemStored);
        }

        #endregion

        #endregion

        #endregion
    }
}
