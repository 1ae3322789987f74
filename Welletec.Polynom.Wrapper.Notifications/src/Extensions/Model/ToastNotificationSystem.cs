/*
 * Toast channel of the notification system. Notify checks the owner's own toast switch and, if it
 * is on, lets the owner create the toast with the given publisher, so creating and storing the
 * toast stays with the owner. Data casts the base data object to its typed interface.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public class ToastNotificationSystem : ModelObject, IToastNotificationSystem
{
    #region Fields
    
    private readonly INotificationsModelRegistry _registry;
    #endregion
    
    #region Constructors
    
    public ToastNotificationSystem(ICoreObject data,
                                   ISubscriptionsManager subscriptionsManager,
                                   INotificationsModelRegistry registry)
        : base(data, subscriptionsManager, registry)
    {
        _registry = registry;
    }
    
    #endregion
    
    #region Properties

    public IToastNotificationSystemData Data => (IToastNotificationSystemData)base.Data;
    
    #endregion
    
    public void Notify(NotificationMessage message, INotificationOwner notifierOwner, IToastMessagesPublisher publisher)
    {
        // A disabled owner is skipped silently, without error or logging. A null owner throws
        // NullReferenceException here.
        if (!notifierOwner.IsToastNotificationEnabled)
        {
            return;
        }

        notifierOwner.CreateToastMessage(message, publisher);
    }
}
