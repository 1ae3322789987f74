// Stand-in for the catalogue engine: the members of the security model that name the notification model. Not the real engine.
using System.Runtime.CompilerServices;
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications
{
    /// <summary>
    /// The security model's members whose types belong to the notification model, kept beside the objects they belong to.
    /// </summary>
    public static class SecurityNotificationsExtensions
    {
        private static readonly ConditionalWeakTable<ISecurityModelRegistry, INotificationsModelRegistry> NotificationsModelRegistries = new();

        private static readonly ConditionalWeakTable<IUserNotificationOptions, StrongBox<NotificationTypes>> UserNotificationTypes = new();

        extension(ISecurityModelRegistry registry)
        {
            /// <summary> The registry of the notification model, given to the security model when the storage is opened. </summary>
            public INotificationsModelRegistry NotificationsModelRegistry
            {
                get => NotificationsModelRegistries.TryGetValue(registry, out var notificationsModelRegistry) ? notificationsModelRegistry : null;
                set => NotificationsModelRegistries.AddOrUpdate(registry, value);
            }
        }

        extension(IUserNotificationOptions options)
        {
            /// <summary> The ways the user is notified; none until they are set. </summary>
            public NotificationTypes NotificationTypes
            {
                get => UserNotificationTypes.TryGetValue(options, out var notificationTypes) ? notificationTypes.Value : NotificationTypes.None;
                set => UserNotificationTypes.AddOrUpdate(options, new StrongBox<NotificationTypes>(value));
            }
        }
    }
}
