/*
 * Forms the API side of a node in a business process, whose model is held in
 * WrapperBusinessProcessItem. The constructor subscribes to the model and sets the identifier from
 * its ObjectId. The process, lane, definition and following nodes are wrapped through
 * Registry.Factory on each read, and AddNextNode links two nodes in the model after a registry
 * check.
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

using ModelBusinessProcesses = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal abstract class BusinessProcessItem : ApiObject, IBusinessProcessItem
	{
		public BusinessProcessItem(ModelBusinessProcesses.IBusinessProcessItem wrapperBusinessProcessItem, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessItem = wrapperBusinessProcessItem;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessItem);
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessItem), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessItem.ObjectId);
			}
		}

		public ModelBusinessProcesses.IBusinessProcessItem WrapperBusinessProcessItem { get; }

		public IBusinessProcess BusinessProcess => Registry.Factory.CreateBusinessProcess(WrapperBusinessProcessItem.BusinessProcess);

		public ILane Lane => Registry.Factory.CreateLane(WrapperBusinessProcessItem.Lane);

		/// <summary>
		/// Create returns a general object that is cast with as, so a definition that is not an
		/// IBusinessProcessItemDefinition reads as null.
		/// </summary>
		public IBusinessProcessItemDefinition Definition => Registry.Factory.Create(WrapperBusinessProcessItem.Definition) as IBusinessProcessItemDefinition;

		#region Field NextNodes
		private SoftReference<ICollectionWrappingMember<IBusinessProcessItem>> _nextNodesMember;
		public IModelCollection<IBusinessProcessItem> NextNodes => Registry.Factory.EnsureCollectionMember(ref _nextNodesMember, WrapperBusinessProcessItem.NextNodes, this).Collection;
		#endregion

		/// <summary>
		/// The registry check runs before the model is changed. nextNode must be non-null, because
		/// its model item is read to make the link; a null argument throws NullReferenceException.
		/// </summary>
		public void AddNextNode(IBusinessProcessItem nextNode)
		{
			Registry.CheckAdminAndImportAllowed();
			WrapperBusinessProcessItem.AddNextNode(nextNode.WrapperBusinessProcessItem);
		}
	}
}
