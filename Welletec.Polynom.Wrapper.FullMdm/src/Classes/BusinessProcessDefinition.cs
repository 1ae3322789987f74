/*
 * Exposes a business-process definition model through the API. The constructor keeps the model,
 * subscribes to it and sets the identifier from its ObjectId. The properties turn the model's
 * start event, finish event and lanes into API objects through Registry.Factory when they are
 * read.
 */
using System;

using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ModelBusinessProcessDefinitions = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class BusinessProcessDefinition : ApiObject, IBusinessProcessDefinition
	{
		public BusinessProcessDefinition(ModelBusinessProcessDefinitions.IBusinessProcessDefinition wrapperBusinessProcessDefinition, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessDefinition = wrapperBusinessProcessDefinition;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDefinition);
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessDefinition), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessDefinition.ObjectId);
			}
		}

		public ModelBusinessProcessDefinitions.IBusinessProcessDefinition WrapperBusinessProcessDefinition { get; }

		/// <summary>
		/// Each read asks the factory to wrap the model's current start event, and FinishEvent
		/// below works the same way.
		/// </summary>
		public IStartEventDefinition StartEvent => Registry.Factory.CreateStartEventDefinition(WrapperBusinessProcessDefinition.StartEvent);

		public IFinishEventDefinition FinishEvent => Registry.Factory.CreateFinishEventDefinition(WrapperBusinessProcessDefinition.FinishEvent);

		#region Field Lanes
		private SoftReference<ICollectionWrappingMember<ILaneDefinition>> _lanesMember;
		/// <summary>
		/// The member field is passed by ref so EnsureCollectionMember can fill or replace it. The
		/// returned member's Collection is the API view of the model's Lanes as ILaneDefinition
		/// items.
		/// </summary>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ILaneDefinition> Lanes => Registry.Factory.EnsureCollectionMember(ref _lanesMember, WrapperBusinessProcessDefinition.Lanes, this).Collection;
		#endregion
	}
}
