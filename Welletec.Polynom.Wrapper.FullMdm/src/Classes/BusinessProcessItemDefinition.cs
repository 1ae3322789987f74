/*
 * Serves as the API base for node definitions in a business-process definition, wrapping the model
 * held in WrapperBusinessProcessItemDefinition. The constructor subscribes to that model and sets
 * the identifier from its ObjectId. The lane and the following definitions are produced through
 * Registry.Factory when read, and the following definitions are kept in a by-ref member field that
 * EnsureCollectionMember fills.
 */
using System;

using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

using ModelBusinessProcessDefinitions = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal abstract class BusinessProcessItemDefinition : ApiObject, IBusinessProcessItemDefinition
	{
		public BusinessProcessItemDefinition(ModelBusinessProcessDefinitions.IBusinessProcessItemDefinition wrapperBusinessProcessItemDefinition, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessItemDefinition = wrapperBusinessProcessItemDefinition;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessItemDefinition);
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessItemDefinition), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessItemDefinition.ObjectId);
			}
		}

		/// <summary>
		/// This is a direct cast, unlike the as casts in the other wrappers here. It throws
		/// InvalidCastException when the factory returns something other than an ILaneDefinition,
		/// while a null result passes through as null.
		/// </summary>
		public ILaneDefinition LaneDefinition => (ILaneDefinition)Registry.Factory.Create(WrapperBusinessProcessItemDefinition.Lane);

		#region Field NextNodes
		private SoftReference<ICollectionWrappingMember<IBusinessProcessItemDefinition>> _nextNodesMember;
		public IModelCollection<IBusinessProcessItemDefinition> NextNodes => Registry.Factory.EnsureCollectionMember(ref _nextNodesMember, WrapperBusinessProcessItemDefinition.NextNodes, this).Collection;
		#endregion

		public ModelBusinessProcessDefinitions.IBusinessProcessItemDefinition WrapperBusinessProcessItemDefinition { get; }
	}
}
