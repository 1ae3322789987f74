/*
 * Exposes a wrapped simple row property definition item through the API object model. The
 * constructor stores the item, subscribes to it and derives an identifier, and every member
 * afterwards reads or writes through that stored item. Renaming through Value records a rename
 * event before the new value is written. Storage type, write access, liveness and derived-signing
 * come from casting the wrapped item to the model interfaces.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using RowProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using SimpleRow = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class SimpleRowPropertyDefinitionItem : RowPropertyDefinitionItem, ISimpleRowPropertyDefinitionItem
    {
        public SimpleRowPropertyDefinitionItem(SimpleRow.ISimpleRowPropertyDefinitionItem wrapperSimpleRowPropertyDefinitionItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperSimpleRowPropertyDefinitionItem, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned first because the subscription and the identifier below both read this
            // property; the base constructor has already received the same item.
            WrapperSimpleRowPropertyDefinitionItem = wrapperSimpleRowPropertyDefinitionItem;
            
            MainPropertySubscriber.SubscribeTo(
                WrapperSimpleRowPropertyDefinitionItem, new SubscriptionInfo(SubscriptionPriority.Normal));

            // TryParse matches the enum member name exactly; if ObjectType had no such member,
            // Identifier is left untouched here.
            if (Enum.TryParse("SimpleRowPropertyDefinitionItem", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperSimpleRowPropertyDefinitionItem.ObjectId);
            }
        }

        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperSimpleRowPropertyDefinitionItem).StorageType);

        public override bool WrapperWriteAccess => ((IStoreable)WrapperSimpleRowPropertyDefinitionItem).WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public string Value
        {
            get
            {
                return WrapperSimpleRowPropertyDefinitionItem.Value;
            }

            set
            {
                var oldValue = Value;

                // String != compares contents, so assigning "a" over "a" skips the log but still
                // falls through to the write below.
                if (oldValue != value)
                {
                    // The logger gets a delegate that writes a new name into an item's Value,
                    // together with the owning definition, this item and the requested value.
                    Registry.EventLoggersSource.PropertyDefinitionLogger.LogRenamingRowItem(
                        (@_, enumItem, newItemName) => enumItem.Value = newItemName,
                        WrapperSimpleRowPropertyDefinitionItem.PropertyDefinition,
                        WrapperSimpleRowPropertyDefinitionItem,
                        value);
                }

                WrapperSimpleRowPropertyDefinitionItem.Value = value;
            }
        }

        public SimpleRow.ISimpleRowPropertyDefinitionItem WrapperSimpleRowPropertyDefinitionItem { get; }

        public RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem => WrapperSimpleRowPropertyDefinitionItem;

        public IDeleteable WrapperDeleteableApiObject => WrapperSimpleRowPropertyDefinitionItem;

        public override bool WrapperIsAlive()
        {
            // A null wrapped item casts to null and yields false; a non-null item that does not
            // implement IAbleToDie throws on the cast.
            return ((IAbleToDie) WrapperSimpleRowPropertyDefinitionItem)?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // Base items are signed before the wrapped item.
            base.WrapperSignAllDerived();
            ((IModelObject) WrapperSimpleRowPropertyDefinitionItem)?.SignAllDerived();
        }
    }
}
