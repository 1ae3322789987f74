/*
 * Wraps a lower-level double enum item as an API object with a readable and writable numeric Value
 * and a Delete operation. Changes and deletion are not done directly. Each is passed as a delegate
 * to the item's event logger along with the wrapped item and its property definition. The
 * constructor stores the wrapped item, subscribes to it at highest priority and builds an
 * identifier when ObjectType has a matching member.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Common.Values.EnumWithDescription;
using Welletec.Polynom.Common.Values.EnumWithDescription.Double;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;


[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class EnumDoubleItem : EnumWithDescriptionItem,
    Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumDoubleItem,
    Welletec.Polynom.Common.Values.EnumWithDescription.Double.IEnumDoubleItem
{
    public EnumDoubleItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem wrapperEnumDoubleItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperEnumDoubleItem, registry, subscriptionsManager, objectIdMapper)
    {
        // Must precede the subscription and identifier lines, which read this property.
        WrapperEnumDoubleItem = wrapperEnumDoubleItem;
        MainPropertySubscriber.SubscribeTo(WrapperEnumDoubleItem, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Binary);
        // The identifier is set only when ObjectType has a member named "EnumDoubleItem";
        // otherwise it stays as the base left it.
        if (Enum.TryParse<ObjectType>(nameof(EnumDoubleItem), out var type))
            Identifier = new ApiObjectIdentifier(type, WrapperEnumDoubleItem.ObjectId);
    }

    /// <summary>
    /// Looked up from the registry on every access rather than stored.
    /// </summary>
    private EnumDoubleItemLogger EnumDoubleItemLogger => Registry.EventLoggersSource.EnumDoubleItemLogger;
    public override ObjectStorageType WrapperStorageType => WrapperEnumDoubleItem.StorageType.ToObjectStorageType();
    public override bool WrapperWriteAccess => WrapperEnumDoubleItem.WriteAccess;
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double.IEnumDoubleItem WrapperEnumDoubleItem { get; }

    [MetaMemberType(MemberTypes.Attribute)]
    public double Value 
    { 
        get 
        {
            return WrapperEnumDoubleItem.Value;
        }
        set 
        {
            var oldValue = Value;
            var newValue = value;
            // Uses exact double comparison, so equal values skip logging and writing. NaN over NaN
            // still counts as a change because NaN != NaN is true.
            if (oldValue != newValue) 
            {
                // The actual write is handed to the logger as a delegate, together with the old
                // and new values it can record.
                EnumDoubleItemLogger.LogValueChanging(
                    () => WrapperEnumDoubleItem.Value = newValue, WrapperEnumDoubleItem, WrapperEnumDoubleItem.PropertyDefinition, oldValue, newValue);
            }
        }
    }

    [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
    public override void Delete()
    {
        // The lambda ignores its first argument and deletes the item the logger passes back, which
        // here is the wrapped item supplied next.
        EnumDoubleItemLogger.LogDeleting(
            (_, enumItem) => enumItem.Delete(), WrapperEnumDoubleItem, WrapperEnumDoubleItem.PropertyDefinition);
    }

    /// <summary>
    /// These three properties return the same wrapped instance typed as base interfaces for
    /// inherited code.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.IEnumWithDescriptionItem WrapperEnumWithDescriptionItem => WrapperEnumDoubleItem;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperEnumDoubleItem;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperEnumDoubleItem;


    /// <summary>
    /// A wrapped item that is not an IAbleToDie counts as not alive.
    /// </summary>
    public override bool WrapperIsAlive()
    {
        return (WrapperEnumDoubleItem as IAbleToDie)?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // The wrapped item is signed only if it implements IModelObject, after the base signing.
        base.WrapperSignAllDerived();
        (WrapperEnumDoubleItem as IModelObject)?.SignAllDerived();
    }
}
