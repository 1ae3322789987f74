/*
 * Wraps a lower-level color property value the same way the property wrappers do. The constructor
 * subscribes to the wrapped value and takes its identifier from it. Color, serialization,
 * equality, liveness and derived signing all read from or call into the wrapped value. Nothing is
 * cached here, so each read of Color asks the wrapped value again.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System.Drawing;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Цветовое значение <exception cref="m:Welletec.Polynom.Wrapper.FullMdm.Classes.ColorPropertyValue"></exception>
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class ColorPropertyValue : PropertyValue, Interfaces.IColorPropertyValue, IEquatable<ColorPropertyValue>
    {
        #region Constructors
        /// <summary>
        /// The wrapped value is passed to the base constructor and also kept here under its
        /// color-specific type.
        /// </summary>
        public ColorPropertyValue(IColorPropertyValue wrapperColorPropertyValue, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperColorPropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            // This is set first because the subscription and the identifier below both read it.
            WrapperColorPropertyValue = wrapperColorPropertyValue;
            // Subscribes at medium priority so that changes to the wrapped value reach this
            // wrapper.
            MainPropertySubscriber.SubscribeTo(WrapperColorPropertyValue, new SubscriptionInfo(SubscriptionPriority.Medium));

            // The parse goes by the member's name as text. If no member matches, Identifier stays
            // as the base class left it.
            if (Enum.TryParse("ColorPropertyValue", out ObjectType type))
            {
                // The identifier reuses the wrapped value's ObjectId together with the parsed
                // type.
                Identifier = new(type, WrapperColorPropertyValue.ObjectId);
            }
        }
        #endregion
        #region Overrides
        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => WrapperColorPropertyValue.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => WrapperColorPropertyValue.WriteAccess;
        #endregion
        #region Implementation of IColorPropertyValue

        /// <summary>
        /// Цвет
        /// </summary>
        public Color Color => WrapperColorPropertyValue.Color;

        /// <inheritdoc cref="IColorPropertyValue.WrapperColorPropertyValue" />
        public IColorPropertyValue WrapperColorPropertyValue { get; }

        /// <inheritdoc cref="IPropertyValue.WrapperPropertyValue" />
        public IPropertyValue WrapperPropertyValue => WrapperColorPropertyValue;

        /// <inheritdoc />
        public override byte[] ToBytes()
        {
            // The bytes come entirely from the wrapped value; this class adds nothing to them.
            return WrapperColorPropertyValue.ToBytes();
        }

        /// <inheritdoc />
        public bool Equals(ColorPropertyValue other)
        {
            // Two wrappers count as equal when their wrapped values are equal. If other is null,
            // null is handed to the wrapped value's Equals.
            return WrapperColorPropertyValue.Equals(other?.WrapperColorPropertyValue);
        }
        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped value is not an IAbleToDie, instead of throwing.
            return (WrapperColorPropertyValue as IAbleToDie)?.IsAlive ?? false;
        }

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // Base signing runs before the wrapped value's SignAllDerived, which only runs if it
            // is an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperColorPropertyValue as IModelObject)?.SignAllDerived();
        }
        #endregion
    }
}
