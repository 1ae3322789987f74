/*
 * Contract for anything that can be notified: it combines email ownership, toast ownership and
 * persistent subscription, and Notify takes the message along with a toast publisher.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface INotificationOwner : IModelObject, IEmailAddressOwner, IToastOwner, IPersistentSubscriber
{
    void Notify(NotificationMessage notificationMessage, IToastMessagesPublisher messagesPublisher);
}
