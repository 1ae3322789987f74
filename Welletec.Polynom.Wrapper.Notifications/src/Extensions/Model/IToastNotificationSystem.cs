/*
 * Model wrapper for the toast channel over IToastNotificationSystemData. Notify delivers a message
 * to an owner as a toast and passes the publisher along.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface IToastNotificationSystem : IModelObject
{
    IToastNotificationSystemData Data { get; }

    void Notify(NotificationMessage message, INotificationOwner notifierOwner, IToastMessagesPublisher publisher);
}
