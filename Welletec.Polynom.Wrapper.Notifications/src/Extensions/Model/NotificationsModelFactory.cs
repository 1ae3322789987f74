using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

/// <summary>
/// Builds the notification model's wrappers over their data objects, for the registry that holds this factory.
/// </summary>
public class NotificationsModelFactory : INotificationsModelFactory
{
    private readonly ISubscriptionsManager _subscriptionsManager;

    public NotificationsModelFactory(ISubscriptionsManager subscriptionsManager)
    {
        _subscriptionsManager = subscriptionsManager;
    }

    /// <summary>
    /// The registry the wrappers belong to. The registry is made with this factory, so it is set afterwards.
    /// </summary>
    public INotificationsModelRegistry Registry { get; set; }

    /// <summary>
    /// The wrapper over a data object of this model; null for data of other models.
    /// </summary>
    public IModelObject Create(ICoreObject data)
    {
        return data switch
        {
            IMailNotificationSystemData mail => CreateMailNotificationSystem(mail),
            IToastNotificationSystemData toast => CreateToastNotificationSystem(toast),
            INotificationSystemData notificationSystem => CreateNotificationSystem(notificationSystem),
            IToastMessageData message => CreateToastMessage(message),
            _ => null
        };
    }

    public IMailNotificationSystem CreateMailNotificationSystem(IMailNotificationSystemData data)
    {
        return new MailNotificationSystem(Registry, data);
    }

    public IToastNotificationSystem CreateToastNotificationSystem(IToastNotificationSystemData data)
    {
        return new ToastNotificationSystem(data, _subscriptionsManager, Registry);
    }

    public INotificationSystem CreateNotificationSystem(INotificationSystemData data)
    {
        return new NotificationSystem(data, _subscriptionsManager, Registry);
    }

    public IToastMessage CreateToastMessage(IToastMessageData data)
    {
        return new ToastMessage(data, _subscriptionsManager, Registry);
    }

    /// <summary>
    /// The factory holds nothing to release.
    /// </summary>
    public void Dispose()
    {
    }
}
