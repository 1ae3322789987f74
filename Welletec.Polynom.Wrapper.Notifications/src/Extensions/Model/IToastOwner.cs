/*
 * Toast-holding side of an owner: an enable switch, its collection of toast messages, and a method
 * that adds a toast from a notification.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface IToastOwner
{
    bool IsToastNotificationEnabled { get; }

    void CreateToastMessage(NotificationMessage notificationMessage, IToastMessagesPublisher publisher);
    
    IModelCollection<IToastMessage> Toasts { get; } 
}
