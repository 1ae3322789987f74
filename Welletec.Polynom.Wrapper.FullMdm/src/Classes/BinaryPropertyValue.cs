/*
 * Adapts a wrapped binary property value, passing it to the RawPropertyValue base and keeping it
 * under its binary type. WrapperRawPropertyValue and WrapperPropertyValue return that same
 * instance through wider interfaces, and the alive check and derived-signing extend to it.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class BinaryPropertyValue : RawPropertyValue, IBinaryPropertyValue
{
    public BinaryPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue wrapperBinaryPropertyValue,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper) : base(wrapperBinaryPropertyValue, registry, subscriptionsManager, objectIdMapper)
    {
        // Stored before subscribing and building the identifier, because both read this property.
        WrapperBinaryPropertyValue = wrapperBinaryPropertyValue;
        MainPropertySubscriber.SubscribeTo(WrapperBinaryPropertyValue, new(SubscriptionPriority.High));

        // Skipped when ObjectType has no member of this name, which leaves Identifier as the base
        // constructor left it.
        if (Enum.TryParse("BinaryPropertyValue", out ObjectType identifierObjectType))
            Identifier = new ApiObjectIdentifier(identifierObjectType, WrapperBinaryPropertyValue.ObjectId);
    }

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperBinaryPropertyValue.StorageType);
    public override bool WrapperWriteAccess => WrapperBinaryPropertyValue.WriteAccess;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyValue WrapperBinaryPropertyValue { get; }

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.IRawPropertyValue WrapperRawPropertyValue => WrapperBinaryPropertyValue;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperBinaryPropertyValue;

    /// <summary>
    /// A null wrapper reports not alive.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperBinaryPropertyValue?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // The base override runs first, then the binary wrapper; the null-conditional call skips a
        // missing wrapper.
        base.WrapperSignAllDerived();
        WrapperBinaryPropertyValue?.SignAllDerived();
    }
}
