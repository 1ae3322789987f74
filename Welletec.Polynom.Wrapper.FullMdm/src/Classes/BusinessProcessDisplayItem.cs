/*
 * Adapts a business-process display item model to the API, passing reads, writes, deletion and
 * derived-value signing to the model held in WrapperBusinessProcessDisplayItem. The constructor
 * subscribes to the model and sets the identifier from its ObjectId. User values cross in both
 * directions: Registry.Factory wraps them on read, and they are unwrapped to WrapperUser on write.
 * The derived attributes are plain pass-throughs.
 */
using System;

using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ModelBusinessProcesses = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class BusinessProcessDisplayItem : ApiObject, IBusinessProcessDisplayItem
	{
		public BusinessProcessDisplayItem(ModelBusinessProcesses.IBusinessProcessDisplayItem wrapperBusinessProcessDisplayItem, IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperBusinessProcessDisplayItem = wrapperBusinessProcessDisplayItem;
			MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDisplayItem);
			if (Enum.TryParse(nameof(ObjectType.BusinessProcessDisplayItem), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperBusinessProcessDisplayItem.ObjectId);
			}
		}

		/// <summary>
		/// Write access is taken from the model item rather than from the base class.
		/// </summary>
		public override bool WrapperWriteAccess => WrapperBusinessProcessDisplayItem.WriteAccess;

		#region Field CurrentAccountableUser
		[MetaMemberType(MemberTypes.Role)]
		public IUser CurrentAccountableUser
		{
			// The factory result is cast with as, so a wrapped object that is not an IUser yields
			// null rather than an exception.
			get => Registry.Factory.Create(WrapperBusinessProcessDisplayItem.CurrentAccountableUser) as IUser;
			// Assigning null clears the model's accountable user; otherwise the API user's
			// underlying model user is stored.
			set => WrapperBusinessProcessDisplayItem.CurrentAccountableUser = value != null ? value.WrapperUser : null;
		}
		#endregion

		#region Field CanSetCurrentAccountableUser
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public bool CanSetCurrentAccountableUser => WrapperBusinessProcessDisplayItem.CanSetCurrentAccountableUser;
		#endregion

		#region Field NatureOfWork
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public string NatureOfWork => WrapperBusinessProcessDisplayItem.NatureOfWork;
		#endregion

		#region Field TaskName
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public string TaskName => WrapperBusinessProcessDisplayItem.TaskName;
		#endregion

		#region Field IsCompleted
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public bool IsCompleted => WrapperBusinessProcessDisplayItem.IsCompleted;
		#endregion

		#region Field DateOfCompletion
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public DateTime DateOfCompletion => WrapperBusinessProcessDisplayItem.DateOfCompletion;
		#endregion

		#region Field AvailableAccountableUsers
		private SoftReference<ICollectionWrappingMember<IUser>> _availableAccountableUsersMember;
		/// <summary>
		/// The by-ref member field lets EnsureCollectionMember fill or replace it. The returned
		/// Collection presents the model's available accountable users as IUser items.
		/// </summary>
		public IModelCollection<IUser> AvailableAccountableUsers => Registry.Factory.EnsureCollectionMember(ref _availableAccountableUsersMember, WrapperBusinessProcessDisplayItem.AvailableAccountableUsers, this).Collection;
		#endregion

		public ModelBusinessProcesses.IBusinessProcessDisplayItem WrapperBusinessProcessDisplayItem { get; }

		#region Deletable

		/// <summary>
		/// Exposes the model item itself as the deletable object, so deletion goes through the
		/// model and not through this wrapper.
		/// </summary>
		public IDeleteable WrapperDeleteableApiObject => WrapperBusinessProcessDisplayItem;

		#region Field CanDelete
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public bool CanDelete => WrapperBusinessProcessDisplayItem.CanDelete;
		#endregion

		public void Delete() => WrapperBusinessProcessDisplayItem.Delete();

		#endregion

		#region StructureEntity

		/// <summary>
		/// The base derived signing runs first, then the model's. The null-conditional skips the
		/// model step when the model reference is null.
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperBusinessProcessDisplayItem?.SignAllDerived();
		}

		#endregion
	}
}
