/*
 * Exposes an RTF property value from the underlying model as a full MDM API value. Its RTF text,
 * plain-text form, bytes, null state, storage type and write access all come from the wrapped
 * value. The constructor passes the wrapped value to the PropertyValue base as the generic
 * IPropertyValue and stores it. It then subscribes MainPropertySubscriber to it and assigns an
 * identifier only when "RtfPropertyValue" parses as an ObjectType.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
#pragma warning disable CS1591

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class RtfPropertyValue : PropertyValue, IRtfPropertyValue
    {
    /// <summary>
    /// Set once in the constructor; Value, StorageType, WriteAccess and the Wrapper* views all read
    /// through it.
    /// </summary>
    private readonly Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue _wrapperRtfPropertyValue;
        public RtfPropertyValue(Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue wrapperRtfPropertyValue, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base((Properties.Extensions.Model.Ownership.IPropertyValue)wrapperRtfPropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            _wrapperRtfPropertyValue = wrapperRtfPropertyValue;
                // Subscribes through the field, so it must run after the assignment above; the
                // subscription uses medium priority and weak-referenced mode.
                MainPropertySubscriber.SubscribeTo(_wrapperRtfPropertyValue, new SubscriptionInfo(SubscriptionPriority.Medium), SubscriptionMode.WeakReferenced);
            // If the literal name does not parse as an ObjectType, this constructor leaves
            // Identifier unassigned.
            if (Enum.TryParse<ObjectType>("RtfPropertyValue", out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperRtfPropertyValue.ObjectId);
        }

        /// <summary>
        /// Storage type of the object
        /// </summary>
        public override ObjectStorageType WrapperStorageType
        {
           get{ return Helpers.EnumConverter.ToObjectStorageType(_wrapperRtfPropertyValue.StorageType);}
        }
        /// <summary>
        /// Indicates that the object is editable and storable.
        /// </summary>
        public override bool WrapperWriteAccess
        {
           get{ return _wrapperRtfPropertyValue.WriteAccess;}
        }

        /// <summary>
        /// Equality is decided by the wrapped values; a null other passes null into the wrapped
        /// Equals, so the result then rests on that method.
        /// </summary>
        public bool Equals(RtfPropertyValue other)
        {
            return WrapperRtfPropertyValue.Equals(other?.WrapperRtfPropertyValue);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public string ToPlainText()
        {
            // This converts Value locally with RtfValueTools, while the PlainText property below
            // reads the wrapped value's own plain text; the two are separate paths.
            return Welletec.Polynom.Common.RtfValueTools.ToPlainText(Value);
        }
        /// <summary>
        /// StorageNull value.
        /// </summary>
        public override bool IsNull => Value == null;

        /// <summary>
        /// The text stored in the RTF format.
        /// </summary>
        public string Value
        {
           // Read from the wrapped value on each access and not cached, so IsNull reflects the
           // current wrapped state.
           get{ return _wrapperRtfPropertyValue.Value;}
        }

        public Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue WrapperRtfPropertyValue => _wrapperRtfPropertyValue;
        public Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperRtfPropertyValue;
        public override byte[] ToBytes()
        {
            // The byte form comes entirely from the wrapped value.
            return WrapperRtfPropertyValue.ToBytes();
        }
        /// <summary>
        /// The text stored in the RTF value converted to plain text.
        /// </summary>
        public string PlainText
        {
           get{ return WrapperRtfPropertyValue.PlainText;}
        }
        public override bool WrapperIsAlive()
        {
            // A null wrapped value reports not alive instead of throwing.
            return WrapperRtfPropertyValue?.IsAlive ?? false;
        }
        public override void WrapperSignAllDerived()
        {
            // Base signing runs first; the wrapped value's signing is skipped when the value is
            // null.
            base.WrapperSignAllDerived();
            WrapperRtfPropertyValue?.SignAllDerived();
        }
    }
}
