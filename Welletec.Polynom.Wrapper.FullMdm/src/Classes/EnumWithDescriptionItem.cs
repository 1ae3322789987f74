/*
 * Wraps one item of an enum-with-description definition as an API object. The constructor stores
 * the wrapper, subscribes to it at high priority and sets an identifier when ObjectType has a
 * member named after this class. Description keeps no local copy, so reads and writes go directly
 * to the wrapper, and the other wrapper properties expose that same object under its base
 * interfaces.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
	internal class EnumWithDescriptionItem : RowPropertyDefinitionItem, IEnumWithDescriptionItem
	{
		public EnumWithDescriptionItem(Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem wrapperEnumWithDescriptionItem, Registries.IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper) : base(wrapperEnumWithDescriptionItem, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperEnumWithDescriptionItem = wrapperEnumWithDescriptionItem;
			MainPropertySubscriber.SubscribeTo(WrapperEnumWithDescriptionItem, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Standart);
			// If the parse fails, Identifier stays as the base constructor left it.
			if (Enum.TryParse<ObjectType>(nameof(EnumWithDescriptionItem), out var objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperEnumWithDescriptionItem.ObjectId);
		}

		public override ObjectStorageType WrapperStorageType => WrapperEnumWithDescriptionItem.StorageType.ToObjectStorageType();

		public override bool WrapperWriteAccess => WrapperEnumWithDescriptionItem.WriteAccess;

		/// <summary>
		/// Marked as an attribute-type member, and both accessors delegate, so a value set here is
		/// visible at once through the wrapper.
		/// </summary>
		[MetaMemberTypeAttribute(MemberTypes.Attribute)]
		public string Description
		{
			get => WrapperEnumWithDescriptionItem.Description;
			set => WrapperEnumWithDescriptionItem.Description = value;
		}

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem WrapperEnumWithDescriptionItem { get; }

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperEnumWithDescriptionItem;

		public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumWithDescriptionItem;

		public override bool WrapperIsAlive()
		{
			// Returns false when no wrapper is held as well as when the wrapper reports it is no
			// longer alive.
			return WrapperEnumWithDescriptionItem?.IsAlive ?? false;
		}

		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperEnumWithDescriptionItem?.SignAllDerived();
		}
	}
}
