/*
 * Wraps a user's notification options from the security wrapper model as a FullMdm API object. Its
 * single NotificationTypes property converts between the wrapper enum and the API enum in both
 * directions. The constructor stores the wrapper, subscribes to it and builds the Identifier from
 * its ObjectId.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserNotificationOptions : ApiObject, IUserNotificationOptions
    {
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserNotificationOptions WrapperUserNotificationOptions
        {
            get;
        }

        public UserNotificationOptions(
            Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserNotificationOptions wrapperUserNotificationOptions,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperUserNotificationOptions = wrapperUserNotificationOptions;
            MainPropertySubscriber.SubscribeTo(wrapperUserNotificationOptions);
            // As in User, if ObjectType has no member with this name, TryParse fails and the
            // identifier is not set here.
            if (Enum.TryParse("UserNotificationOptions", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperUserNotificationOptions.ObjectId);
        }

        public NotificationTypes NotificationTypes
        {
            get => WrapperUserNotificationOptions.NotificationTypes.ToNotificationTypes();

            // Writes straight to the wrapper with no equality check and no event logging, unlike
            // the attribute setters of User.
            set => WrapperUserNotificationOptions.NotificationTypes = value.FromNotificationTypes();
        }
    }
}
