// Stand-in for the catalogue engine: a user as the owner of notifications, and its stored part that holds its toast messages. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Extensions;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.PersistentSubscriptions;
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications
{
    /// <summary>
    /// A user as the owner of notifications: mailed at the user's e-mail address, and given toast messages, as the
    /// user's notification options say.
    /// </summary>
    public class UserNotificationOwner : ModelObject, INotificationOwner
    {
        private readonly IUser _user;

        private readonly INotificationsModelRegistry _registry;

        public UserNotificationOwner(IUser user, ICoreObjectManager objectManager, INotificationsModelRegistry registry)
            : base(objectManager.Create<UserNotificationOwnerData>(CoreObjectStorageType.Persistent, null), registry)
        {
            _user = user;
            _registry = registry;
        }

        public string EmailForNotifications => _user.Email;

        public bool IsEmailNotificationEnabled => _user.Options.UserNotificationOptions.NotificationTypes.HasFlag(NotificationTypes.Email);

        public bool IsToastNotificationEnabled => _user.Options.UserNotificationOptions.NotificationTypes.HasFlag(NotificationTypes.Toast);

        /// <summary> The user's toast messages, the newest last. </summary>
        public IModelCollection<IToastMessage> Toasts
        {
            get
            {
                var toasts = new ModelCollection<IToastMessage>(SubscriptionsManager);
                toasts.Assign(((IToastOwnerData)Data).ToastMessages.Select(_registry.ModelObjectsFactory.CreateToastMessage));
                return toasts;
            }
        }

        /// <summary> Stores a toast message of the user, from the publisher. </summary>
        public void CreateToastMessage(NotificationMessage notificationMessage, IToastMessagesPublisher publisher)
        {
            ((CoreObject)Data).ObjectManager.Create<ToastMessageData>(CoreObjectStorageType.Persistent, new Dictionary<string, object>
            {
                [nameof(ToastMessageData.Subject)] = notificationMessage.Subject,
                [nameof(ToastMessageData.Body)] = notificationMessage.Body,
                [nameof(ToastMessageData.DateOfCreation)] = DateTime.Now,
                [nameof(ToastMessageData.IsPinned)] = false,
                [nameof(ToastMessageData.Owner)] = Data,
                [nameof(ToastMessageData.Publisher)] = ((ModelObject)publisher).Data
            });
        }

        public void Notify(NotificationMessage notificationMessage, IToastMessagesPublisher messagesPublisher)
        {
            _registry.NotificationSystem.Notify(notificationMessage, this, messagesPublisher);
        }
    }

    /// <summary>
    /// The stored part of a notification owner: its toast messages are the stored ones whose owner it is.
    /// </summary>
    public class UserNotificationOwnerData : CoreObject, IToastOwnerData
    {
        protected UserNotificationOwnerData(ICoreObjectManager objectManager, IRunTimeClass cls, CoreObjectIdentifier identifier,
            CoreObjectStorageType storageType, ObjectState state)
            : base(objectManager, cls, identifier, storageType, state)
        {
        }

        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(UserNotificationOwnerData));
        }

        public ICoreObjectWrapperCollection<IToastMessageData> ToastMessages => new CoreObjectWrapperCollection<IToastMessageData>(
            () => ObjectManager.GetObjects(ToastMessageData.RunTimeClass()).Cast<IToastMessageData>().Where(t => t.Owner == this));
    }
}
