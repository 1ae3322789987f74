using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using WrapperLaneDefinition = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Lane definition
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class LaneDefinition : ApiObject, ILaneDefinition
	{
		/// <summary>
		/// Passed by ref to EnsureCollectionMember from the BusinessProcessItemDefinitions getter,
		/// which stores in this field the member it builds.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<IBusinessProcessItemDefinition>> _businessProcessItemsMember;

		/// <summary>
		///  Creates new instance of <see cref="LaneDefinition"/>
		/// </summary>
		public LaneDefinition(WrapperLaneDefinition wrapperLaneDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			// Must be assigned first, because the subscription and the identifier below both read
			// this property. Swapping the order would hand them null.
			WrapperLaneDefinition = wrapperLaneDefinition;
			MainPropertySubscriber.SubscribeTo(WrapperLaneDefinition, new SubscriptionInfo(SubscriptionPriority.Normal));
			// Parsing the name of ObjectType.LaneDefinition yields that same member. If parsing
			// failed, Identifier would keep whatever value the base constructor left.
			if (Enum.TryParse(nameof(ObjectType.LaneDefinition), out ObjectType objectType))
			{
				// The identifier pairs the API object type with the engine object's ObjectId.
				Identifier = new ApiObjectIdentifier(objectType, WrapperLaneDefinition.ObjectId);
			}
		}

		#region Properties

		/// <summary/>
		public WrapperLaneDefinition WrapperLaneDefinition { get; }

		/// <summary>
		/// Lane definition type
		/// </summary>
		public LaneDefinitionType LaneDefinitionType => WrapperLaneDefinition.LaneDefinitionType.ToLaneDefinitionType();

		/// <summary>
		/// Initiator nature
		/// </summary>
		public string Nature => WrapperLaneDefinition.Nature;

		/// <summary>
		/// Permissions
		/// </summary>
		public LanePermissions Permissions => WrapperLaneDefinition.Permissions.ToLanePermission();

		/// <summary>
		/// Business process
		/// </summary>
		public IBusinessProcessDefinition? BusinessProcessDefinition => Registry.Factory.CreateBusinessProcessDefinition(WrapperLaneDefinition.BusinessProcess);

		/// <summary>
		/// Collection of business process items
		/// </summary>
		public IModelCollection<IBusinessProcessItemDefinition> BusinessProcessItemDefinitions => Registry.Factory.EnsureCollectionMember(ref _businessProcessItemsMember, WrapperLaneDefinition.BusinessProcessItems, this, nameof(BusinessProcessItemDefinitions)).Collection;

		/// <summary>
		/// True if is initiation lane
		/// </summary>
		public bool IsNatureInitiation => Registry.TicketsModelRegistry.IsLaneInitiation(WrapperLaneDefinition);

		/// <summary>
		/// True if is executive lane
		/// </summary>
		public bool IsNatureExecution => Registry.TicketsModelRegistry.IsLaneExecution(WrapperLaneDefinition);

		/// <summary>
		/// True if is approving lane
		/// </summary>
		public bool IsNatureApproving => Registry.TicketsModelRegistry.IsLaneApproving(WrapperLaneDefinition);

		/// <summary>
		/// True if is finish lane
		/// </summary>
		public bool IsNatureFinish => Registry.TicketsModelRegistry.IsLaneFinish(WrapperLaneDefinition);
		#endregion Properties
	}
}
