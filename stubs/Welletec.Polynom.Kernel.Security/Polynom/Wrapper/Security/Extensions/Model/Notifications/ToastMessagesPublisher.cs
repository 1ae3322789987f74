// Stand-in for the catalogue engine: a publisher of toast messages, and its stored part that keeps what it published. Not the real engine.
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
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Notifications.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Notifications
{
    /// <summary>
    /// What publishes toast messages, e.g. the process whose event a user is notified of.
    /// </summary>
    public class ToastMessagesPublisher : ModelObject, IToastMessagesPublisher
    {
        public ToastMessagesPublisher(ICoreObjectManager objectManager, INotificationsModelRegistry registry)
            : base(objectManager.Create<ToastMessagesPublisherData>(CoreObjectStorageType.Persistent, null), registry)
        {
        }
    }

    /// <summary>
    /// The stored part of a publisher: its toast messages are the stored ones it published.
    /// </summary>
    public class ToastMessagesPublisherData : CoreObject, IToastMessagesPublisherData
    {
        protected ToastMessagesPublisherData(ICoreObjectManager objectManager, IRunTimeClass cls, CoreObjectIdentifier identifier,
            CoreObjectStorageType storageType, ObjectState state)
            : base(objectManager, cls, identifier, storageType, state)
        {
        }

        public static IRunTimeClass RunTimeClass()
        {
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ToastMessagesPublisherData));
        }

        public ICoreObjectWrapperCollection<IToastMessageData> ToastMessages => new CoreObjectWrapperCollection<IToastMessageData>(
            () => ObjectManager.GetObjects(ToastMessageData.RunTimeClass()).Cast<IToastMessageData>().Where(t => t.Publisher == this));
    }
}
