/*
 * Object class, marked IsSingleton, that holds the notification types setting and role links to
 * the mail and toast notification system objects. Static handles index this type's runtime class
 * description, fetched on every access. Instance properties go through the base GetMemberValue and
 * SetMemberValue. The mail and toast classes each have a NotificationSystem role typed as
 * INotificationSystemData, the interface this class implements.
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
    [IsSingleton]
    public class NotificationSystemData : CoreObject, INotificationSystemData
    {
        protected NotificationSystemData(ICoreObjectManager objectManager, IRunTimeClass cls, Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier identifier, CoreObjectStorageType storageType = CoreObjectStorageType.InMemory, Engine.Common.Interfaces.ObjectState state = Engine.Common.Interfaces.ObjectState.Undefined)
            : base(objectManager, cls, identifier, storageType, state)
        {
        }

        // Метод для получения описания класса
        public static IRunTimeClass RunTimeClass()
        {
            // Resolved by CLR type; the positions below keep the order attribute, role, role that
            // the interface proxy with the same names also uses.
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(NotificationSystemData));
        }

        // Property notificationTypes
        public static IRunTimeAttribute AttributeNotificationTypes => (IRunTimeAttribute)RunTimeClass().AllMembers[0];
        // Role mailNotificationSystem
        public static IRunTimeRole RoleMailNotificationSystem => (IRunTimeRole)RunTimeClass().AllMembers[1];
        // Role toastNotificationSystem
        public static IRunTimeRole RoleToastNotificationSystem => (IRunTimeRole)RunTimeClass().AllMembers[2];

        // Property notificationTypes
        public NotificationTypes NotificationTypes
        {
            // Stored as int and cast back to NotificationTypes. Any int comes back without a range
            // check, and a null stored value throws on unboxing.
            get => (NotificationTypes)(int)GetMemberValue(AttributeNotificationTypes);
            set => SetMemberValue(AttributeNotificationTypes, (int)value);
        }

        // Role mailNotificationSystem
        public IMailNotificationSystemData MailNotificationSystem
        {
            // Null when no mail system object is linked; the cast throws if the linked object does
            // not implement IMailNotificationSystemData.
            get => (IMailNotificationSystemData)GetMemberValue(RoleMailNotificationSystem);
            set => SetMemberValue(RoleMailNotificationSystem, value);
        }

        // Role toastNotificationSystem
        public IToastNotificationSystemData ToastNotificationSystem
        {
            get => (IToastNotificationSystemData)GetMemberValue(RoleToastNotificationSystem);
            set => SetMemberValue(RoleToastNotificationSystem, value);
        }
    }
}
