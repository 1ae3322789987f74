/*
 * Wraps a lower-level bool enum property value as an API object and forwards most reads to it:
 * storage type, write access, the selected item, equality and liveness. The constructor stores the
 * wrapped value first, then subscribes the base class's main subscriber to it and tries to build
 * an identifier from it. The same wrapped instance is also exposed under its broader base
 * interface types so inherited code can reach it. Value asks the registry's factory to turn the
 * wrapped value into an API item.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.EnumWithDescription;
using Welletec.Polynom.Common.Values.EnumWithDescription.Bool;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;


[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class EnumBoolPropertyValue : EnumWithDescriptionPropertyValue,
    Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValue,
    Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolPropertyValueData,
    IEquatable<EnumBoolPropertyValue>,
    IEnumBoolValue
{
    public EnumBoolPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue wrapperEnumBoolPropertyValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperEnumBoolPropertyValue, registry, subscriptionsManager, objectIdMapper)
    {
        // Must be assigned before the next two statements, which both read this property to
        // subscribe and to get the object id.
        WrapperEnumBoolPropertyValue = wrapperEnumBoolPropertyValue;
        MainPropertySubscriber.SubscribeTo(WrapperEnumBoolPropertyValue, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Binary);
        // The identifier is set only if ObjectType has a member named exactly
        // "EnumBoolPropertyValue"; otherwise Identifier keeps whatever the base constructor left.
        if (Enum.TryParse<ObjectType>(nameof(EnumBoolPropertyValue), out var type))
            Identifier = new ApiObjectIdentifier(type, WrapperEnumBoolPropertyValue.ObjectId);
    }

    public override ObjectStorageType WrapperStorageType => WrapperEnumBoolPropertyValue.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess => WrapperEnumBoolPropertyValue.WriteAccess;
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool.IEnumBoolPropertyValue WrapperEnumBoolPropertyValue { get; }

    /// <summary>
    /// Returns the same wrapped instance typed as its base interface, so code written for the
    /// general enum-with-description case can use it.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionPropertyValue WrapperEnumWithDescriptionPropertyValue => WrapperEnumBoolPropertyValue;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue WrapperPropertyValue => WrapperEnumBoolPropertyValue;

    public Welletec.Polynom.Common.Values.EnumWithDescription.IEnumWithDescriptionItem Item => WrapperEnumBoolPropertyValue.Item;


    public bool Equals(EnumBoolPropertyValue? other)
    {
        // Equality is delegated to the wrapped objects; a null other passes null into the wrapped
        // Equals.
        return WrapperEnumBoolPropertyValue.Equals(other?.WrapperEnumBoolPropertyValue);
    }

    public override bool WrapperIsAlive()
    {
        // A wrapped object that does not implement IAbleToDie is reported as not alive.
        return (WrapperEnumBoolPropertyValue as IAbleToDie)?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // The base signing runs first; the wrapped object is signed too only if it is an
        // IModelObject.
        base.WrapperSignAllDerived();
        (WrapperEnumBoolPropertyValue as IModelObject)?.SignAllDerived();
    }
    /// <summary>
    /// Nothing is cached, so the factory is called again on every read.
    /// </summary>
    public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolItem Value => Registry.Factory.CreateEnumBoolItem(WrapperEnumBoolPropertyValue.Value);
}
