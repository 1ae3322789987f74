/*
 * Wraps one role item of a restricted list as an API object. The constructor stores the item,
 * subscribes to it and sets its identifier. The Value setter sends each real change through the
 * restricted list logger, which runs the write itself. Role and RestrictedList are turned into API
 * objects through the registry factory each time they are read.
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
using IRestrictedList = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList;
using IRestrictedListRoleItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListRoleItem;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed partial class RestrictedListRole : ApiObject, IRestrictedListRole
    {
        /// <summary>
        /// Wraps one role setting of a restricted list. An item with a null Role holds the list's
        /// default value.
        /// </summary>
        public RestrictedListRole(IRestrictedListRoleItem wrapperRestrictedListRole, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // The item is stored first because the subscription and the identifier below both read
            // it.
            WrapperRestrictedListRole = wrapperRestrictedListRole;
            
            // Subscribes at once with regular priority, so changes made directly on the item reach
            // this wrapper's subscribers.
            MainPropertySubscriber.SubscribeTo(WrapperRestrictedListRole,
                new SubscriptionInfo(SubscriptionPriority.Regular), SubscriptionMode.Instant);

            // Identifier is set only when this text parses as an ObjectType member; otherwise it
            // stays unset and no error is raised.
            if (Enum.TryParse("RestrictedListRole", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperRestrictedListRole).ObjectId);
        }

        /// <summary>
        /// The item must implement IStoreable, or this cast throws.
        /// </summary>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperRestrictedListRole).WriteAccess;
        [MetaMemberType(MemberTypes.Attribute)]
        public bool Value
        {
            get => WrapperRestrictedListRole.Value;
            set
            {
                // Reading through the public getter gives the old value that gets logged. An equal
                // value is neither written nor logged.
                var oldValue = Value;
                var newValue = value;

                if (oldValue != newValue)
                {
                    // The logger is looked up in the registry on every real change.
                    var restrictedListLogger = Registry.EventLoggersSource.RestrictedListLogger;

                    // A role-less item is logged as an edit of the list's DefaultValue. A role
                    // item is logged as a per-role change, with old and new values either way.
                    if (WrapperRestrictedListRole.Role == null)
                        restrictedListLogger.LogPropertyEditing(
                            (_, _, newValueInner) => WrapperRestrictedListRole.Value = newValueInner,
                            WrapperRestrictedListRole.RestrictedList, StringResources.DefaultValue, oldValue, newValue);
                    else
                        restrictedListLogger.LogRestrictedListForRoleChanging(
                            () => WrapperRestrictedListRole.Value = newValue,
                            WrapperRestrictedListRole.RestrictedList, WrapperRestrictedListRole.Role, oldValue, newValue);
                }
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public Interfaces.IRole Role => Registry.Factory.Create(WrapperRestrictedListRole.Role) as Interfaces.IRole;

        [MetaMemberType(MemberTypes.Attribute)]
        public Interfaces.IRestrictedList RestrictedList => Registry.Factory.Create(WrapperRestrictedListRole.RestrictedList) as Interfaces.IRestrictedList;

        public IRestrictedListRoleItem WrapperRestrictedListRole { get; }



        /// <summary>
        /// After base signing, only the role item itself signs derived data. A null wrapper is
        /// skipped.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperRestrictedListRole?.SignAllDerived();
        }
    }
}
