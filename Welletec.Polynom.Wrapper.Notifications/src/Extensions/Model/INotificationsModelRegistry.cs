/*
 * Registry for the notifications module. It exposes the typed model factory, the
 * NotificationSystem, the shared common registry and a logger for email notifications, and it
 * creates the mail and toast channels for a given notification system.
 */
using Welletec.Polynom.Tools.Log;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface INotificationsModelRegistry: IModelRegistry
{
    INotificationsModelFactory ModelObjectsFactory { get; }
    
    IMailNotificationSystem CreateMailNotificationSystem(INotificationSystem notificationSystem);
    
    IToastNotificationSystem CreateToastNotificationSystem(INotificationSystem notificationSystem);
    
    INotificationSystem NotificationSystem { get; }
    
    ICommonModelRegistry CommonModelRegistry { get; }
    
    Logger EmailNotificationLogger { get; }
}
