/*
 * Wraps an item that pairs a restricted list with an optional group property owner and a boolean
 * Value. Reads of Value go straight to the wrapped item. A write that changes Value takes one of
 * two logging paths. With no owner, it is logged as an edit of the list's default value. With an
 * owner, it is logged as a change of the list for that owner. The related list and owner are
 * created through the registry factory on every get.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using IRestrictedListGroupPropertyOwnerItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListGroupPropertyOwnerItem;
using IGroupPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed partial class RestrictedListGroupPropertyOwnerItem : ApiObject, Interfaces.IRestrictedListGroupPropertyOwnerItem
    {
        public RestrictedListGroupPropertyOwnerItem(IRestrictedListGroupPropertyOwnerItem wrapperRestrictedListGroupPropertyOwnerItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Set before the subscription and identifier below, since both read it.
            WrapperRestrictedListGroupPropertyOwnerItem = wrapperRestrictedListGroupPropertyOwnerItem;

            MainPropertySubscriber.SubscribeTo(WrapperRestrictedListGroupPropertyOwnerItem,
                new SubscriptionInfo(SubscriptionPriority.Regular), SubscriptionMode.Instant);

            // Identifier stays unset by this constructor when the name does not parse as an
            // ObjectType.
            if (Enum.TryParse("RestrictedListGroupPropertyOwnerItem", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperRestrictedListGroupPropertyOwnerItem).ObjectId);
        }

        public override bool WrapperWriteAccess => ((IStoreable)WrapperRestrictedListGroupPropertyOwnerItem).WriteAccess;
        [MetaMemberType(MemberTypes.Attribute)]
        public bool Value
        {
            get => WrapperRestrictedListGroupPropertyOwnerItem.Value;
            set
            {
                var oldValue = Value;
                var newValue = value;

                if (oldValue != newValue)
                {
                    // Fetched only when the value actually changes.
                    var restrictedListLogger = Registry.EventLoggersSource.RestrictedListLogger;
                    
                    // Example: with no owner, changing false to true logs a DefaultValue edit on
                    // the item's RestrictedList; with an owner, the same change is logged against
                    // that list and owner.
                    if (WrapperRestrictedListGroupPropertyOwnerItem.GroupPropertyOwner == null)
                        restrictedListLogger.LogPropertyEditing(
                            (_, _, newValueInner) => WrapperRestrictedListGroupPropertyOwnerItem.Value = newValueInner, 
                            WrapperRestrictedListGroupPropertyOwnerItem.RestrictedList, StringResources.DefaultValue, oldValue, newValue);
                    else
                        restrictedListLogger.LogRestrictedListForGroupPropertyOwnerChanging(
                            () => WrapperRestrictedListGroupPropertyOwnerItem.Value = newValue,
                            WrapperRestrictedListGroupPropertyOwnerItem.RestrictedList, WrapperRestrictedListGroupPropertyOwnerItem.GroupPropertyOwner, oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Converted by the factory and cast with as, so the result is null when the factory
        /// returns something that is not a group property owner.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public Interfaces.IGroupPropertyOwner GroupPropertyOwner => Registry.Factory.Create(WrapperRestrictedListGroupPropertyOwnerItem.GroupPropertyOwner) as Interfaces.IGroupPropertyOwner;

        /// <summary>
        /// Same conversion as GroupPropertyOwner: with as, a mismatched factory result becomes
        /// null.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public Interfaces.IRestrictedList RestrictedList => Registry.Factory.Create(WrapperRestrictedListGroupPropertyOwnerItem.RestrictedList) as Interfaces.IRestrictedList;
        
        public IRestrictedListGroupPropertyOwnerItem WrapperRestrictedListGroupPropertyOwnerItem { get; }
    }
}
