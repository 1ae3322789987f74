/*
 * Abstract base for property values whose content is an enum item with a description. It holds the
 * wrapped value object and delegates storage type, write access, liveness and signing to it. Its
 * constructor subscribes to the wrapper and, when ObjectType has a matching member, sets the
 * identifier before any subclass constructor runs.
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
	internal abstract partial class EnumWithDescriptionPropertyValue : PropertyValue, IEnumWithDescriptionPropertyValue
	{
		public EnumWithDescriptionPropertyValue(Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue wrapperEnumWithDescriptionPropertyValue, Registries.IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper) : base(wrapperEnumWithDescriptionPropertyValue, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperEnumWithDescriptionPropertyValue = wrapperEnumWithDescriptionPropertyValue;
			MainPropertySubscriber.SubscribeTo(WrapperEnumWithDescriptionPropertyValue, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Standart);
			if (Enum.TryParse<ObjectType>(nameof(EnumWithDescriptionPropertyValue), out var objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperEnumWithDescriptionPropertyValue.ObjectId);
		}

		public override ObjectStorageType WrapperStorageType => WrapperEnumWithDescriptionPropertyValue.StorageType.ToObjectStorageType();

		public override bool WrapperWriteAccess => WrapperEnumWithDescriptionPropertyValue.WriteAccess;

		/// <summary>
		/// Fixed to false at this level, so an enum-with-description value never reports itself
		/// null unless a subclass overrides this.
		/// </summary>
		public override bool IsNull => false;

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue { get; }

		/// <summary>
		/// Same object as WrapperEnumWithDescriptionPropertyValue, viewed as the general property
		/// value interface.
		/// </summary>
		public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumWithDescriptionPropertyValue;

		public override bool WrapperIsAlive()
		{
			// Null-conditional, so a missing wrapper counts as not alive instead of throwing.
			return WrapperEnumWithDescriptionPropertyValue?.IsAlive ?? false;
		}

		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperEnumWithDescriptionPropertyValue?.SignAllDerived();
		}
	}
}
