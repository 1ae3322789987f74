/*
 * Part of the factory that turns business-process objects from the tickets model into their
 * FullMdm counterparts. Every Create method except CreateTicketMigrationManager hands Ensure the
 * source object plus a lambda that builds the counterpart, so the constructor runs only if Ensure
 * invokes it. Each such constructor gets the same shared _registry, _subscriptionsManager and
 * ObjectIdMapper. Dispose releases the factory's _cache, and the nested DoubleIdentifier struct is
 * a composite equality key built from two ApiObjectIdentifier values.
 */
using System;

using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using BusinessProcessPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcess;
using BusinessProcessDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessDefinition;
using FinishEventPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IFinishEvent;
using FinishEventDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IFinishEventDefinition;
using GatewayPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IGateway;
using GatewayDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IGatewayDefinition;
using LanePolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ILane;
using LaneDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition;
using SequenceFlowPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.ISequenceFlow;
using SequenceFlowDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ISequenceFlowDefinition;
using StartEventPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IStartEvent;
using StartEventDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IStartEventDefinition;
using TicketMigrationManagerPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMigrationManager;
using UserTaskPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IUserTask;
using UserTaskDefinitionPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IUserTaskDefinition;
using TicketStructureItemContextPolynom = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContext;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;


public partial class FullMdmFactory : IFullMdmFactory
{
	/// <summary>
	/// Sets the pattern the other Ensure-based methods repeat: the source object is Ensure's first
	/// argument and the constructor receives it first, then registry, subscriptions manager and id
	/// mapper in that order.
	/// </summary>
	public IBusinessProcess CreateBusinessProcess(BusinessProcessPolynom wrapperBusinessProcess)
	{
		return Ensure(wrapperBusinessProcess, () => new BusinessProcess(wrapperBusinessProcess, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	/// <summary>
	/// Unlike its neighbours this does not go through Ensure, so every call constructs a fresh
	/// TicketMigrationManager.
	/// </summary>
	public ITicketMigrationManager CreateTicketMigrationManager(TicketMigrationManagerPolynom wrapperTicketMigrationManager)
	{
		// The constructor takes the registry last, after the subscriptions manager and mapper,
		// which is not the order the other wrappers here use, so keep the argument order in mind
		// when editing.
		return new TicketMigrationManager(wrapperTicketMigrationManager, _subscriptionsManager, ObjectIdMapper, _registry);
	}

	public ITicketStructureItemContext CreateTicketStructureItemContext(TicketStructureItemContextPolynom wrapperTicketStructureItemContext)
	{
		return Ensure(wrapperTicketStructureItemContext, () => new TicketStructureItemContext(wrapperTicketStructureItemContext, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IBusinessProcessDefinition CreateBusinessProcessDefinition(BusinessProcessDefinitionPolynom wrapperBusinessProcessDefinition)
	{
		return Ensure(wrapperBusinessProcessDefinition, () => new BusinessProcessDefinition(wrapperBusinessProcessDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IFinishEvent CreateFinishEvent(FinishEventPolynom wrapperFinishEvent)
	{
		return Ensure(wrapperFinishEvent, () => new FinishEvent(wrapperFinishEvent, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IFinishEventDefinition CreateFinishEventDefinition(FinishEventDefinitionPolynom wrapperFinishEventDefinition)
	{
		return Ensure(wrapperFinishEventDefinition, () => new FinishEventDefinition(wrapperFinishEventDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IGateway CreateGateway(GatewayPolynom wrapperGateway)
	{
		return Ensure(wrapperGateway, () => new Gateway(wrapperGateway, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IGatewayDefinition CreateGatewayDefinition(GatewayDefinitionPolynom wrapperGatewayDefinition)
	{
		return Ensure(wrapperGatewayDefinition, () => new GatewayDefinition(wrapperGatewayDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public ILane CreateLane(LanePolynom wrapperLane)
	{
		return Ensure(wrapperLane, () => new Lane(wrapperLane, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public ILaneDefinition CreateLaneDefinition(LaneDefinitionPolynom wrapperLaneDefinition)
	{
		return Ensure(wrapperLaneDefinition, () => new LaneDefinition(wrapperLaneDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public ISequenceFlow CreateSequenceFlow(SequenceFlowPolynom wrapperSequenceFlow)
	{
		return Ensure(wrapperSequenceFlow, () => new SequenceFlow(wrapperSequenceFlow, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public ISequenceFlowDefinition CreateSequenceFlowDefinition(SequenceFlowDefinitionPolynom wrapperSequenceFlowDefinition)
	{
		return Ensure(wrapperSequenceFlowDefinition, () => new SequenceFlowDefinition(wrapperSequenceFlowDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IStartEvent CreateStartEvent(StartEventPolynom wrapperStartEvent)
	{
		return Ensure(wrapperStartEvent, () => new StartEvent(wrapperStartEvent, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IStartEventDefinition CreateStartEventDefinition(StartEventDefinitionPolynom wrapperStartEventDefinition)
	{
		return Ensure(wrapperStartEventDefinition, () => new StartEventDefinition(wrapperStartEventDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IUserTask CreateUserTask(UserTaskPolynom wrapperUserTask)
	{
		return Ensure(wrapperUserTask, () => new UserTask(wrapperUserTask, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	public IUserTaskDefinition CreateUserTaskDefinition(UserTaskDefinitionPolynom wrapperUserTaskDefinition)
	{
		return Ensure(wrapperUserTaskDefinition, () => new UserTaskDefinition(wrapperUserTaskDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
	}

	/// <summary>
	/// Only _cache is released here; the registry, subscriptions manager and mapper passed to
	/// created objects are not disposed by this method.
	/// </summary>
	public void Dispose()
	{
		// The null-conditional call makes Dispose a no-op when _cache was never set.
		_cache?.Dispose();
	}

	/// <summary>
	/// Readonly value type, so instances are immutable and compare by content; equality requires
	/// both identifiers to match, which suits its use as a lookup key for a value paired with a
	/// measure unit.
	/// </summary>
	private readonly struct DoubleIdentifier : IEquatable<DoubleIdentifier>
	{
		private readonly ApiObjectIdentifier _propValueIdentifier;

		private readonly ApiObjectIdentifier _measureUnitIdentifier;

		/// <summary>
		/// Computed once in the constructor; this is sound only because both identifier fields are
		/// readonly and cannot change afterwards.
		/// </summary>
		private readonly int _hash;

		public DoubleIdentifier(ApiObjectIdentifier propValueIdentifier, ApiObjectIdentifier measureUnitIdentifier)
		{
			_propValueIdentifier = propValueIdentifier;
			_measureUnitIdentifier = measureUnitIdentifier;
			// HashCode.Combine is seeded per process, so this hash must not be stored or compared
			// across runs.
			_hash = HashCode.Combine(_propValueIdentifier, _measureUnitIdentifier);
		}

		public bool Equals(DoubleIdentifier other)
		{
			// The value identifier is checked first and the unit identifier only when it matches,
			// so a mismatch on the first part short-circuits.
			if (_propValueIdentifier.Equals(other._propValueIdentifier))
			{
				return _measureUnitIdentifier.Equals(other._measureUnitIdentifier);
			}

			return false;
		}

		public override bool Equals(object obj)
		{
			// A boxed argument of another type, or null, fails this check and yields false before
			// the unboxing cast below can throw.
			if (!(obj is DoubleIdentifier))
			{
				return false;
			}

			DoubleIdentifier other = (DoubleIdentifier)obj;
			return Equals(other);
		}

		/// <summary>
		/// Returns the precomputed hash, which stays consistent with Equals because both derive
		/// from the same two fields.
		/// </summary>
		public override int GetHashCode()
		{
			return _hash;
		}
	}
}
