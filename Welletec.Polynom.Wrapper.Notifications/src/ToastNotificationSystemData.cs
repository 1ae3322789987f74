/*
 * Object class with one role, NotificationSystem, linking to the notification system object. Its
 * handle is position 0 of this type's runtime class description, looked up on every access. Delete
 * exposes the base's PrivateDelete.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Core.Entity.Object;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Engine.Metamodel.StandardStereotypes;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;


namespace Welletec.Polynom.Wrapper.Notifications
{
    public class ToastNotificationSystemData : CoreObject, IToastNotificationSystemData
    {
        protected ToastNotificationSystemData(ICoreObjectManager objectManager, IRunTimeClass cls, Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier identifier, CoreObjectStorageType storageType = CoreObjectStorageType.InMemory, Engine.Common.Interfaces.ObjectState state = Engine.Common.Interfaces.ObjectState.Undefined)
            : base(objectManager, cls, identifier, storageType, state)
        {
        }

        /// <summary>
        /// Public wrapper over the inherited PrivateDelete, the same as
        /// MailNotificationSystemData.Delete.
        /// </summary>
        public void Delete()
        {
            this.PrivateDelete();
        }

        // Метод для получения описания класса
        public static IRunTimeClass RunTimeClass()
        {
            // Resolved by CLR type rather than GUID, so position 0 below indexes this class's own
            // description.
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(ToastNotificationSystemData));
        }

        // Role notificationSystem
        public static IRunTimeRole RoleNotificationSystem => (IRunTimeRole)RunTimeClass().AllMembers[0];

        // Role notificationSystem
        public INotificationSystemData NotificationSystem
        {
            // Cast to INotificationSystemData; a null link reads as null.
            get => (INotificationSystemData)GetMemberValue(RoleNotificationSystem);
            set => SetMemberValue(RoleNotificationSystem, value);
        }
    }
}
