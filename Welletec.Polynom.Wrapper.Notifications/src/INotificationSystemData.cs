/*
 * Persistent data of the notification system: the enabled notification types and references to the
 * mail and toast channel data, each of which holds a reference back here.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface INotificationSystemData : ICoreObject, IPublisher
{
#region Properties
    NotificationTypes NotificationTypes
    {
        get;
        set;
    }
    
    IMailNotificationSystemData MailNotificationSystem
    {
        get;
        set;
    }
    
    IToastNotificationSystemData ToastNotificationSystem
    {
        get;
        set;
    }
#endregion
}
