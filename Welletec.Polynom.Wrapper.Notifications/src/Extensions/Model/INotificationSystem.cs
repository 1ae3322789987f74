/*
 * Top-level notification contract. It wraps INotificationSystemData, gives access to the mail and
 * toast channels, and holds NotificationTypes, a flags value over those channels.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface INotificationSystem : IModelObject
{
    INotificationSystemData Data { get; }
    
    IMailNotificationSystem MailNotificationSystem { get; }
    
    IToastNotificationSystem ToastNotificationSystem { get; }
    
    NotificationTypes NotificationTypes { get; set; }

    void Notify(NotificationMessage message, INotificationOwner notifierOwner, IToastMessagesPublisher publisher);
}
