/*
 * Wraps a string property value from the properties model for the FullMdm API. Like the other
 * wrappers, the constructor stores the wrapped value, subscribes to it and builds the identifier
 * from the ObjectType member of the same name. The text, null check, byte form and equality are
 * all taken from the wrapped value on demand, not copied. ToValueData hands creation of the value
 * data to the registry factory.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using System.ComponentModel;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Common.Values;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    // wrapper class
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
    internal class StringPropertyValue : PropertyValue, IStringPropertyValue, IEquatable<StringPropertyValue>
    {
        public StringPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue wrapperStringPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperStringPropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperStringPropertyValue = wrapperStringPropertyValue;
            // A wrapped value that is not an IPublisher makes this cast throw, so construction
            // fails.
            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperStringPropertyValue, new SubscriptionInfo(SubscriptionPriority.VeryLow));
            // If ObjectType has no "StringPropertyValue" member, Identifier is left as the base
            // set it.
            if (Enum.TryParse("StringPropertyValue", out Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperStringPropertyValue.ObjectId);
        }

        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperStringPropertyValue.StorageType);

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperStringPropertyValue.WriteAccess;

        // comparison
        /// <inheritdoc />
        public bool Equals(StringPropertyValue other) => WrapperStringPropertyValue.Equals(other?.WrapperStringPropertyValue);

        /// <summary>
        /// The factory result is cast with as, so anything other than a StringPropertyValue comes
        /// back as null.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Attributes.GenerationOptions.UseServerRealization)]
        public override IPropertyValueData ToValueData() => Registry.Factory.Create(WrapperStringPropertyValue) as StringPropertyValue;

        // data holder
        public override bool IsNull => Value == null;
        /// <summary>
        /// Read from the wrapped value on every access; IsNull depends on it, so a null string
        /// counts as a null property value.
        /// </summary>
        public string Value => WrapperStringPropertyValue.Value;

        // wrapper member for API interface calls
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue WrapperStringPropertyValue { get; }
        /// <summary>
        /// The same instance as WrapperStringPropertyValue, typed as the base value interface.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperStringPropertyValue;

        // needed for implementaion
        public override byte[] ToBytes() => ((IAbstractValue)WrapperStringPropertyValue).ToBytes();

        /// <summary>
        /// False when the wrapped value is not IAbleToDie or is no longer alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperStringPropertyValue as IAbleToDie)?.IsAlive ?? false;
        public override void WrapperSignAllDerived()
        {
            // Base signing runs before the wrapped object's; a wrapped value that is not an
            // IModelObject is skipped.
            base.WrapperSignAllDerived();
            (WrapperStringPropertyValue as IModelObject)?.SignAllDerived();
        }    }
}
