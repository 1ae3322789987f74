/*
 * Object class holding the settings of a mail notification system (host, port, login, password,
 * sender, socket and SSL options, body encoding) plus a role link to the notification system.
 * Static handles come from this type's runtime class description, fetched from the factory on
 * every access. Each instance property passes its handle to the base class's GetMemberValue or
 * SetMemberValue. This class's setters store enum values as int, and its getters expect an int
 * back.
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
    public class MailNotificationSystemData : CoreObject, IMailNotificationSystemData
    {
        /// <summary>
        /// Defaults pass storage type InMemory and object state Undefined to the base constructor unchanged.
        /// </summary>
        protected MailNotificationSystemData(ICoreObjectManager objectManager, IRunTimeClass cls, Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier identifier, CoreObjectStorageType storageType = CoreObjectStorageType.InMemory, Engine.Common.Interfaces.ObjectState state = Engine.Common.Interfaces.ObjectState.Undefined)
            : base(objectManager, cls, identifier, storageType, state)
        {
        }

        /// <summary>
        /// Makes the base class's PrivateDelete callable from outside; what deletion does is
        /// decided in CoreObject.
        /// </summary>
        public void Delete()
        {
            this.PrivateDelete();
        }

        // Метод для получения описания класса
        public static IRunTimeClass RunTimeClass()
        {
            // Looks the description up by CLR type, not by GUID as the proxies do. The positions
            // below index into it in the same order as the interface proxy with the same member
            // names.
            return (IRunTimeClass)RunTimeModelManagerFactory.GetRunTimeClassifier(typeof(MailNotificationSystemData));
        }

        // Property host
        public static IRunTimeAttribute AttributeHost => (IRunTimeAttribute)RunTimeClass().AllMembers[0];
        // Property port
        public static IRunTimeAttribute AttributePort => (IRunTimeAttribute)RunTimeClass().AllMembers[1];
        // Property authenticationMechanism
        public static IRunTimeAttribute AttributeAuthenticationMechanism => (IRunTimeAttribute)RunTimeClass().AllMembers[2];
        // Property login
        public static IRunTimeAttribute AttributeLogin => (IRunTimeAttribute)RunTimeClass().AllMembers[3];
        // Property password
        public static IRunTimeAttribute AttributePassword => (IRunTimeAttribute)RunTimeClass().AllMembers[4];
        // Property secureSocketOptions
        public static IRunTimeAttribute AttributeSecureSocketOptions => (IRunTimeAttribute)RunTimeClass().AllMembers[5];
        // Property from
        public static IRunTimeAttribute AttributeFrom => (IRunTimeAttribute)RunTimeClass().AllMembers[6];
        // Property sslProtocols
        public static IRunTimeAttribute AttributeSslProtocols => (IRunTimeAttribute)RunTimeClass().AllMembers[7];
        // Property bodyEncoding
        public static IRunTimeAttribute AttributeBodyEncoding => (IRunTimeAttribute)RunTimeClass().AllMembers[8];
        // Role notificationSystem
        public static IRunTimeRole RoleNotificationSystem => (IRunTimeRole)RunTimeClass().AllMembers[9];

        // Property authenticationMechanism
        public MailAuthenticationMechanism AuthenticationMechanism
        {
            // Unboxes to int, then casts to the enum. A stored null throws NullReferenceException,
            // and a boxed long throws InvalidCastException. An int with no named member comes back
            // unchecked, e.g. 99 reads as (MailAuthenticationMechanism)99.
            get => (MailAuthenticationMechanism)(int)GetMemberValue(AttributeAuthenticationMechanism);
            // Converted to int so the stored form is what the getter unboxes.
            set => SetMemberValue(AttributeAuthenticationMechanism, (int)value);
        }

        // Property bodyEncoding
        public MailBodyEncoding BodyEncoding
        {
            // Uses the same int round trip as AuthenticationMechanism, so a stored null throws on
            // read.
            get => (MailBodyEncoding)(int)GetMemberValue(AttributeBodyEncoding);
            set => SetMemberValue(AttributeBodyEncoding, (int)value);
        }

        // Property from
        public string From
        {
            // Reference cast: a stored null reads as null, and a non-string value throws
            // InvalidCastException.
            get => (string)GetMemberValue(AttributeFrom);
            set => SetMemberValue(AttributeFrom, value);
        }

        // Property host
        public string Host
        {
            get => (string)GetMemberValue(AttributeHost);
            set => SetMemberValue(AttributeHost, value);
        }

        // Property login
        public string Login
        {
            get => (string)GetMemberValue(AttributeLogin);
            set => SetMemberValue(AttributeLogin, value);
        }

        // Property password
        public string Password
        {
            get => (string)GetMemberValue(AttributePassword);
            set => SetMemberValue(AttributePassword, value);
        }

        // Property port
        public int Port
        {
            // Direct unbox to int, so a null stored value throws rather than reading 0.
            get => (int)GetMemberValue(AttributePort);
            set => SetMemberValue(AttributePort, value);
        }

        // Property secureSocketOptions
        public MailSecureSocketOptions SecureSocketOptions
        {
            get => (MailSecureSocketOptions)(int)GetMemberValue(AttributeSecureSocketOptions);
            set => SetMemberValue(AttributeSecureSocketOptions, (int)value);
        }

        // Property sslProtocols
        public int SslProtocols
        {
            // Kept as a plain int, not an enum, so any integer passes through without conversion.
            get => (int)GetMemberValue(AttributeSslProtocols);
            set => SetMemberValue(AttributeSslProtocols, value);
        }

        // Role notificationSystem
        public INotificationSystemData NotificationSystem
        {
            // Returns the linked object cast to the interface; a null link reads as null.
            get => (INotificationSystemData)GetMemberValue(RoleNotificationSystem);
            set => SetMemberValue(RoleNotificationSystem, value);
        }
    }
}
