/*
 * Persistent data of the toast channel, which only carries a reference back to its notification
 * system.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common;

namespace Welletec.Polynom.Wrapper.Notifications;

public interface IToastNotificationSystemData : ICoreObject, IPublisher
{
#region Properties
    INotificationSystemData NotificationSystem
    {
        get; 
        set;
    }
#endregion

}
