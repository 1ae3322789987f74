/*
 * Presents a stored raw byte-array property value as an API property value. The constructor keeps
 * the wrapped value, subscribes to it at cache-invalidator priority and derives an identifier from
 * the RawPropertyValue object type. The bytes, size, null state and serialization are all read
 * from that same wrapped object. Liveness checks and signing are forwarded to it as well.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values.Raw;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]
internal abstract partial class RawPropertyValue : PropertyValue, IRawPropertyValue, IEquatable<RawPropertyValue>
{
    public RawPropertyValue(Wrapper.Properties.Extensions.Model.BaseProperties.IRawPropertyValue wrapperRawPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperRawPropertyValue, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperRawPropertyValue = wrapperRawPropertyValue;
        MainPropertySubscriber.SubscribeTo(WrapperRawPropertyValue,
            new SubscriptionInfo(subscriptionPriority: SubscriptionPriority.CacheInvalidator),
            SubscriptionMode.OneToOne);
        // If no ObjectType member is named RawPropertyValue, this constructor does not assign the
        // identifier.
        if (Enum.TryParse("RawPropertyValue", out Enums.ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, WrapperRawPropertyValue.ObjectId);
        }
    }

    public override Enums.ObjectStorageType WrapperStorageType => WrapperRawPropertyValue.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess => WrapperRawPropertyValue.WriteAccess;

    /// <summary>
    /// Equality is decided by the wrapped value's own Equals. When other is null, null is passed on
    /// to it.
    /// </summary>
    public bool Equals(RawPropertyValue? other) => WrapperRawPropertyValue.Equals(other?.WrapperRawPropertyValue);

    #region IRawValue

    /// <summary>
    /// Size comes from the wrapped value's IRawValue implementation, not from Value.Length. If the
    /// wrapper does not implement IRawValue, Size is 0 and IsEmpty becomes true.
    /// </summary>
    [MetaMemberType(Attributes.MemberTypes.Attribute)]
    public int Size => (WrapperPropertyValue as IRawValue)?.Size ?? 0;

    public bool IsEmpty => Size == 0;

    #endregion

    #region IPropertyValue

    /// <summary>
    /// IsNull and IsEmpty are checked independently. A wrapper with a non-null Value that reports
    /// Size 0 gives IsNull false and IsEmpty true.
    /// </summary>
    public override bool IsNull => Value == null;

    public byte[]? Value => WrapperRawPropertyValue.Value;

    #endregion

    public Wrapper.Properties.Extensions.Model.BaseProperties.IRawPropertyValue WrapperRawPropertyValue { get; }
    public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperRawPropertyValue;
    /// <summary>
    /// Byte serialization is left entirely to the wrapped value.
    /// </summary>
    public override byte[]? ToBytes() => WrapperRawPropertyValue.ToBytes();
    public override bool WrapperIsAlive() => (WrapperRawPropertyValue as Common.Extensions.Model.IAbleToDie)?.IsAlive ?? false;
    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        (WrapperRawPropertyValue as Common.Extensions.Model.IModelObject)?.SignAllDerived();
    }
}
