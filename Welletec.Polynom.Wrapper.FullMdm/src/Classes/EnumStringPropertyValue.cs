/*
 * Wraps one string enum property value from the lower wrapper layer as an API object. The
 * constructor stores the wrapper, subscribes to it and assigns an identifier, and the overrides
 * then read storage type, write access, liveness and the current item straight from that wrapper.
 * The same wrapper is passed up to EnumWithDescriptionPropertyValue, so both levels hold and act
 * on one object.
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
	internal partial class EnumStringPropertyValue : EnumWithDescriptionPropertyValue, IEnumStringPropertyValue, IEquatable<EnumStringPropertyValue>
	{
		public EnumStringPropertyValue(Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue wrapperEnumStringPropertyValue, Registries.IFullMdmRegistry registry, Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper) : base(wrapperEnumStringPropertyValue, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperEnumStringPropertyValue = wrapperEnumStringPropertyValue;
			MainPropertySubscriber.SubscribeTo(WrapperEnumStringPropertyValue, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Standart);
			// The class name is parsed as an ObjectType member, and if none matches, Identifier
			// keeps whatever the base constructors assigned. This constructor runs after the base
			// ones, so a match here replaces their identifier.
			if (Enum.TryParse<ObjectType>(nameof(EnumStringPropertyValue), out var objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperEnumStringPropertyValue.ObjectId);
		}

		public override ObjectStorageType WrapperStorageType => WrapperEnumStringPropertyValue.StorageType.ToObjectStorageType();

		public override bool WrapperWriteAccess => WrapperEnumStringPropertyValue.WriteAccess;

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String.IEnumStringPropertyValue WrapperEnumStringPropertyValue { get; }

		public Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue => WrapperEnumStringPropertyValue;

		public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumStringPropertyValue;

		Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionValue.Item => Item;

		public bool Equals(EnumStringPropertyValue other)
		{
			// Equality is by the wrapped object, not by this instance, and a null other passes
			// null to the wrapper's Equals.
			return WrapperEnumStringPropertyValue.Equals(other?.WrapperEnumStringPropertyValue);
		}

		public override bool WrapperIsAlive()
		{
			return WrapperEnumStringPropertyValue?.IsAlive ?? false;
		}

		/// <summary>
		/// Base signing runs first, and since the base holds the same wrapper, SignAllDerived
		/// reaches that object at each level.
		/// </summary>
		public override void WrapperSignAllDerived()
		{
			base.WrapperSignAllDerived();
			WrapperEnumStringPropertyValue?.SignAllDerived();
		}

		/// <summary>
		/// Not cached here: each read asks the registry factory for an item built from the
		/// wrapper's current value.
		/// </summary>
		public IEnumStringItem Value => Registry.Factory.CreateEnumStringItem(WrapperEnumStringPropertyValue.Value);
	}
}
