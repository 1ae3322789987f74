/*
 * Adapts an underlying property value whose selected item is an enumeration item of type double to
 * the FullMdm API. The constructor stores the underlying value, subscribes to its changes and sets
 * the identifier the same way the definition wrapper does. Item exposes the underlying selected
 * item directly, while Value wraps the underlying value through the registry factory. Two wrappers
 * count as equal when their underlying values are equal.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.EnumWithDescription;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class EnumDoublePropertyValue : EnumWithDescriptionPropertyValue, IEnumDoublePropertyValue,
        IEquatable<EnumDoublePropertyValue>, Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleValue
    {
        public EnumDoublePropertyValue(
            Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue wrapperEnumDoublePropertyValue,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(
            wrapperEnumDoublePropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperEnumDoublePropertyValue = wrapperEnumDoublePropertyValue;
            // Assigned before subscribing because the subscription and the identifier both read
            // the underlying value.
            MainPropertySubscriber.SubscribeTo(WrapperEnumDoublePropertyValue);

            // Identifier stays as the base constructor set it when ObjectType has no member named
            // exactly this.
            if (Enum.TryParse("EnumDoublePropertyValue", out ObjectType type))
                Identifier = new ApiObjectIdentifier(type, WrapperEnumDoublePropertyValue.ObjectId);
        }

        #region Wrapper

        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoublePropertyValue WrapperEnumDoublePropertyValue { get; }

        public override ObjectStorageType WrapperStorageType =>
            WrapperEnumDoublePropertyValue.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperEnumDoublePropertyValue.WriteAccess;

        #endregion Wrapper

        #region Расширение (wrapping) свойств

        public Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue =>
            WrapperEnumDoublePropertyValue;

        public Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumDoublePropertyValue;

        /// <summary>
        /// Explicit implementation for the general enum interface. It returns the same object as
        /// the typed Item below, so both views see one item.
        /// </summary>
        Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionValue.Item => Item;

        public Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem Item => WrapperEnumDoublePropertyValue.Item;

        #endregion Расширение (wrapping) свойств

        public bool Equals(EnumDoublePropertyValue? other)
        {
            // A null other passes null to the underlying Equals, so the result for null depends on
            // that method.
            return WrapperEnumDoublePropertyValue.Equals(other?.WrapperEnumDoublePropertyValue);
        }

        public override bool WrapperIsAlive()
        {
            // False rather than an exception when no underlying value was supplied.
            return WrapperEnumDoublePropertyValue?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base part is signed before this object's own underlying value.
            base.WrapperSignAllDerived();

            WrapperEnumDoublePropertyValue?.SignAllDerived();
        }

        #region UserCode
        
        /// <summary>
        /// Every read makes a new factory wrapper, so two reads give different objects, unlike
        /// Item, which returns the underlying item itself.
        /// </summary>
        public IEnumDoubleItem Value => Registry.Factory.CreateEnumDoubleItem(WrapperEnumDoublePropertyValue.Value);
        #endregion UserCode
    }
}
