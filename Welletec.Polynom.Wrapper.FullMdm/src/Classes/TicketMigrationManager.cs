/*
 * Exposes the import-time operations that rebuild business processes, their parts and tickets.
 * Nearly every create or get call first runs Registry.CheckAdminAndImportAllowed. It then takes
 * the Wrapper* counterpart of each API argument, calls the method of the same name on the wrapped
 * migration manager, and wraps the result with the matching typed factory method. The parameters
 * set the building order: a lane needs an existing business process, and start events, finish
 * events, gateways, sequence flows and user tasks each need a lane. Tickets are made from a
 * business process, and stored display items from a user task.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using System;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Common.ManagedRef;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)] 
internal class TicketMigrationManager : ApiObject, ITicketMigrationManager
{
	public TicketMigrationManager(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMigrationManager wrapperTicketMigrationManager, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : base(subscriptionsManager, objectIdMapper, registry)
	{
		WrapperTicketMigrationManager = wrapperTicketMigrationManager;
		MainPropertySubscriber.SubscribeTo(WrapperTicketMigrationManager, new SubscriptionInfo(SubscriptionPriority.EverythingElse));
		// Identifier is set only when ObjectType has a member named TicketMigrationManager.
		if (Enum.TryParse("TicketMigrationManager", out ObjectType ticketMigrationManager))
		{
			Identifier = new ApiObjectIdentifier(ticketMigrationManager, WrapperTicketMigrationManager.ObjectId);
		}
	}

    #region EventLogRecords
    #endregion

    #region Implementation
    #endregion

    #region ImplMembers

    public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMigrationManager WrapperTicketMigrationManager { get; }
    #region Extension For Interface ITicketMigrationManager
    public IBusinessProcess CreateBusinessProcess(IBusinessProcessDefinition businessProcessDefinition)
    {
		// The permission check runs before any argument is unwrapped or the wrapped manager is
		// called.
		Registry.CheckAdminAndImportAllowed();
		// Unwrapping dereferences the argument, so a null definition throws before the engine is
		// reached.
		var actualResult = WrapperTicketMigrationManager.CreateBusinessProcess(businessProcessDefinition.WrapperBusinessProcessDefinition);
		return Registry.Factory.CreateBusinessProcess(actualResult);
	}
    public IBusinessProcessDefinition DefaultBusinessProcessDefinition
	{
		get
		{
			// Unlike the create methods, this getter runs no permission check and builds a new
			// wrapper from the engine's default definition on each read.
			return Registry.Factory.CreateBusinessProcessDefinition(WrapperTicketMigrationManager.DefaultBusinessProcessDefinition);
		}
	}
    public ILane CreateLane(ILaneDefinition laneDefinition, IBusinessProcess businessProcess)
    {
		Registry.CheckAdminAndImportAllowed();
		// Both the lane definition and the owning business process are unwrapped, and the engine
		// creates the lane inside that process.
		var actualResult = WrapperTicketMigrationManager.CreateLane(laneDefinition.WrapperLaneDefinition, businessProcess.WrapperBusinessProcess);
		return Registry.Factory.CreateLane(actualResult);
	}
    public IFinishEvent CreateFinishEvent(IFinishEventDefinition finishEventDefinition, ILane lane)
    {
		Registry.CheckAdminAndImportAllowed();
		// The finish event is placed in the given lane; the same definition-plus-lane pattern
		// holds for gateways, sequence flows, user tasks and start events.
		var actualResult = WrapperTicketMigrationManager.CreateFinishEvent(finishEventDefinition.WrapperFinishEventDefinition, lane.WrapperLane);
		return Registry.Factory.CreateFinishEvent(actualResult);
	}
    public IGateway CreateGateway(IGatewayDefinition gatewayDefinition, ILane lane)
    {
		Registry.CheckAdminAndImportAllowed();
		var actualResult = WrapperTicketMigrationManager.CreateGateway(gatewayDefinition.WrapperGatewayDefinition, lane.WrapperLane);
		return Registry.Factory.CreateGateway(actualResult);
	}
    public ISequenceFlow CreateSequenceFlow(ISequenceFlowDefinition sequenceFlowDefinition, ILane lane)
    {
		Registry.CheckAdminAndImportAllowed();
		var actualResult = WrapperTicketMigrationManager.CreateSequenceFlow(sequenceFlowDefinition.WrapperSequenceFlowDefinition, lane.WrapperLane);
		return Registry.Factory.CreateSequenceFlow(actualResult);
	}
    public IUserTask CreateUserTask(IUserTaskDefinition userTaskDefinition, ILane lane)
    {
		Registry.CheckAdminAndImportAllowed();
		var actualResult = WrapperTicketMigrationManager.CreateUserTask(userTaskDefinition.WrapperUserTaskDefinition, lane.WrapperLane);
		return Registry.Factory.CreateUserTask(actualResult);
	}
    /// <summary>
    /// Creation date, creator, id and status come from the caller, so imported tickets keep their
    /// source values; start and completion dates default to null and may stay unset.
    /// </summary>
    public ITicket CreateTicket(IBusinessProcess businessProcess, string? structureItemLocation, DateTime dateOfCreation, IUser creator, Guid id, TicketStatus status, DateTime? dateOfStart = null, DateTime? dateOfCompletion = null)
    {
		Registry.CheckAdminAndImportAllowed();
		// The API status is converted to the engine's status enum, and a null structure item
		// location is passed on unchanged.
		var actualResult = WrapperTicketMigrationManager.CreateTicket(businessProcess.WrapperBusinessProcess, structureItemLocation, dateOfCreation, creator.WrapperUser, id, status.FromTicketStatus(), dateOfStart, dateOfCompletion);
		return Registry.Factory.CreateTicket(actualResult);
	}
    public IBusinessProcess GetBusinessProcess(ITicket ticket)
    {
		// This is only a lookup, yet it runs the same admin-and-import check as the create
		// methods.
		Registry.CheckAdminAndImportAllowed();
		var actualResult = WrapperTicketMigrationManager.GetBusinessProcess(ticket.WrapperTicket);
		return Registry.Factory.CreateBusinessProcess(actualResult);
	}
    public IStartEvent CreateStartEvent(IStartEventDefinition startEventDefinition, ILane lane)
    {
		Registry.CheckAdminAndImportAllowed();
		var actualResult = WrapperTicketMigrationManager.CreateStartEvent(startEventDefinition.WrapperStartEventDefinition, lane.WrapperLane);
		return Registry.Factory.CreateStartEvent(actualResult);
	}

    #endregion

	#endregion // ImplMembers

    #region InitImplMembers

	private SoftReference<ICollectionWrappingMember<ITicketStructureItemContextStorage>> _allStoredTicketStructureItemContextsMember;
	/// <summary>
	/// Cached as a collection member over the engine's stored contexts, and read without any
	/// permission check.
	/// </summary>
	public IModelCollection<ITicketStructureItemContextStorage> AllStoredTicketStructureItemContexts => Registry.Factory.EnsureCollectionMember(ref _allStoredTicketStructureItemContextsMember, WrapperTicketMigrationManager.AllStoredTicketStructureItemContexts, this, nameof(AllStoredTicketStructureItemContexts)).Collection!;

	public IBusinessProcessDisplayItemStored CreateBusinessProcessDisplayItemStored(IUserTask userTask, DateTime dateOfCompletion)
	{
		Registry.CheckAdminAndImportAllowed();
		// Records a completed display item for the given user task at the supplied completion
		// date, as imported history.
		var actualResult = WrapperTicketMigrationManager.CreateBusinessProcessDisplayItemStored(userTask.WrapperUserTask, dateOfCompletion);
		return Registry.Factory.CreateBusinessProcessDisplayItemStored(actualResult);
	}

	#endregion // InitImplMembers
}
