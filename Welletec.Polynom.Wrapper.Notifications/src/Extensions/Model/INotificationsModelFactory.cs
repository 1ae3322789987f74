/*
 * Builds the notification model wrappers from their data objects, one method per kind, on top of
 * the general IModelObjectsFactory. It is disposable, so whoever holds it must dispose it.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

public interface INotificationsModelFactory : IModelObjectsFactory, IDisposable
{
    IMailNotificationSystem CreateMailNotificationSystem(IMailNotificationSystemData data);
    
    IToastNotificationSystem CreateToastNotificationSystem(IToastNotificationSystemData data);
    
    INotificationSystem CreateNotificationSystem(INotificationSystemData data);
    
    IToastMessage CreateToastMessage(IToastMessageData data);
}
