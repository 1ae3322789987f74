/*
 * Wraps a wrapper-layer bool enum item as an API object. The constructor stores it, subscribes to
 * it at highest priority and builds an identifier from its object id. Liveness, storage type,
 * write access and Value are read through the wrapped item, while changing Value and deleting go
 * through the enum bool item event logger.
 */
using System;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool;

using IBoolItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IEnumBoolItem;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class EnumBoolItem : EnumWithDescriptionItem, IBoolItem
{
    public EnumBoolItem(IEnumBoolItem wrapperEnumBoolItem, IFullMdmRegistry registry,
                        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
        : base(wrapperEnumBoolItem, registry, subscriptionsManager, objectIdMapper)
    {
        WrapperEnumBoolItem = wrapperEnumBoolItem;
        MainPropertySubscriber.SubscribeTo((IPublisher)WrapperEnumBoolItem, new SubscriptionInfo(SubscriptionPriority.Highest), default(SubscriptionMode));
        if (Enum.TryParse("EnumBoolItem", out Enums.ObjectType objectType))
            Identifier = new ApiObjectIdentifier(objectType, (WrapperEnumBoolItem as IIdentificable).ObjectId);
    }

    /// <summary>
    /// Looked up from the registry on every access instead of being cached.
    /// </summary>
    private EnumBoolItemLogger EnumBoolItemLogger => Registry.EventLoggersSource.EnumBoolItemLogger;

    public IEnumBoolItem WrapperEnumBoolItem { get; }

    public IEnumWithDescriptionItem WrapperEnumWithDescriptionItem => WrapperEnumBoolItem;

    public IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperEnumBoolItem;

    public IDeleteable WrapperDeleteableApiObject => WrapperEnumBoolItem;

    /// <summary>
    /// A null wrapped item counts as not alive instead of throwing.
    /// </summary>
    public override bool WrapperIsAlive()
                           => WrapperEnumBoolItem?.IsAlive ?? false;

    /// <summary>
    /// Base signing runs first; the wrapped item is signed only if it implements IModelObject,
    /// otherwise that call is skipped.
    /// </summary>
    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        (WrapperEnumBoolItem as IModelObject)?.SignAllDerived();
    }

    public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType((WrapperEnumBoolItem as IStoreable).StorageType);

    public override bool WrapperWriteAccess => WrapperEnumBoolItem.WriteAccess;

    [MetaMemberType(MemberTypes.Attribute)]
    public bool Value
    {
        get => WrapperEnumBoolItem.Value;
        // Assigning the current value does nothing and logs nothing, e.g. setting true on an item
        // already true returns at once. On a real change the assignment is handed to the logger as
        // a delegate with the item, its property definition and the old and new values.
        set
        {
            bool oldValue = Value;
            bool newValue = value;
            if (oldValue != newValue)
                Registry.EventLoggersSource.EnumBoolItemLogger.LogValueChanging(() => WrapperEnumBoolItem.Value = newValue,
                                                                                WrapperEnumBoolItem, WrapperEnumBoolItem.PropertyDefinition, oldValue, newValue);
        }
    }

    /// <summary>
    /// The delete reaches the logger as a delegate that casts the item to IDeleteable, with the
    /// item's property definition passed alongside.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
    public override void Delete() => EnumBoolItemLogger.LogDeleting((enumBoolPropertyDefinition, enumItem) => 
																		((IDeleteable)enumItem).Delete(), 
																		WrapperEnumBoolItem, WrapperEnumBoolItem.PropertyDefinition);
}
