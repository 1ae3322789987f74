/*
 * Adapts a wrapped boolean property value to IBooleanPropertyValue and adds
 * BooleanPropertyValueData, a proxy-backed data object exposing the same boolean.
 * BooleanPropertyValue stores the wrapper, subscribes to it and sets its identifier in the
 * constructor, then forwards Value, byte serialization, equality, liveness and derived signing to
 * it. BooleanPropertyValueData hands its proxy, flag, hash and signature to PropertyValueData and
 * reads Value from the proxy on each access.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IBooleanPropertyValue"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class BooleanPropertyValue : PropertyValue,
        IBooleanPropertyValue
    {
        /// <inheritdoc cref="BooleanPropertyValue" />
        public BooleanPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue wrapperBooleanPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperBooleanPropertyValue, registry, subscriptionsManager, objectIdMapper)
        {
            // Stored before the subscription and identifier steps, which both read it.
            WrapperBooleanPropertyValue = wrapperBooleanPropertyValue;
            MainPropertySubscriber.SubscribeTo(WrapperBooleanPropertyValue, new(SubscriptionPriority.Normal), SubscriptionMode.Direct);
            // Resolves to ObjectType.BooleanPropertyValue because nameof yields that member's
            // exact name; the identifier then pairs it with the wrapper's ObjectId.
            if (Enum.TryParse(nameof(Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType.BooleanPropertyValue), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperBooleanPropertyValue.ObjectId);
        }
        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => WrapperBooleanPropertyValue.StorageType.ToObjectStorageType();
        /// <inheritdoc/>
        public override bool WrapperWriteAccess => WrapperBooleanPropertyValue.WriteAccess;
        /// <inheritdoc/>
        public bool Value => WrapperBooleanPropertyValue.Value;
        /// <summary>
        /// Обертка над <see cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue"/>.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties.IBooleanPropertyValue WrapperBooleanPropertyValue { get; }
        /// <inheritdoc/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperBooleanPropertyValue;
        /// <inheritdoc/>
        public override byte[] ToBytes()
        {
            // The byte form comes entirely from the wrapped value; this override adds nothing of
            // its own.
            return WrapperBooleanPropertyValue.ToBytes();
        }
        /// <inheritdoc/>
        public bool Equals(BooleanPropertyValue other)
        {
            // Equality compares the wrapped values, not these objects; when other is null, null is
            // handed to the wrapper's Equals and its result is returned.
            return WrapperBooleanPropertyValue.Equals(other?.WrapperBooleanPropertyValue);
        }
        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // A null wrapper yields false rather than an exception.
            return WrapperBooleanPropertyValue?.IsAlive ?? false;
        }
        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // Base signing runs before the wrapper's, so the base step is done even if the wrapper
            // is null.
            base.WrapperSignAllDerived();
            WrapperBooleanPropertyValue?.SignAllDerived();
        }
    }

    /// <inheritdoc cref="IBooleanPropertyValueData"/>
    public class BooleanPropertyValueData : PropertyValueData,
        IBooleanPropertyValueData
    {
        /// <inheritdoc cref="BooleanPropertyValueData" />
        public BooleanPropertyValueData(BooleanPropertyValueProxy proxy, bool needUseProxy, int hash, Guid signature) : base(proxy, needUseProxy, hash, signature)
        {
            // Keeps a typed reference to the same proxy the base constructor receives, so Value
            // can read the boolean directly from it.
            _proxy = proxy;
        }
        /// <inheritdoc />
        public bool Value => _proxy.Value;

        /// <summary>
        /// Read on every access to Value, so the result follows the proxy's current state rather
        /// than a copy taken at construction.
        /// </summary>
        private readonly BooleanPropertyValueProxy _proxy;
    }

}
