/*
 * Adapts a mail notification system model to the FullMdm API object. Each attribute property reads
 * and writes straight through to the wrapped model. Enum-typed settings are translated both ways
 * by To/From extension helpers, and TestConnection is forwarded unchanged. The constructor stores
 * the model before subscribing to it and before building the Identifier from its ObjectId, because
 * both of those steps read it. The liveness and derived-signing overrides still work when the
 * model lacks the optional IAbleToDie or IModelObject interfaces.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System.Security.Authentication;
using IMailNotificationSystemModel = Welletec.Polynom.Wrapper.Notifications.Extensions.Model.IMailNotificationSystem;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class MailNotificationSystem : ApiObject, IMailNotificationSystem
    {
        /// <summary>
        /// Only the subscriptions manager, id mapper and registry go to ApiObject; the model is
        /// kept solely in WrapperMailNotificationSystem.
        /// </summary>
        public MailNotificationSystem(IMailNotificationSystemModel wrapperMailNotificationSystem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // This must come first: the subscription and the Identifier below both read
            // WrapperMailNotificationSystem, which would otherwise still be null.
            WrapperMailNotificationSystem = wrapperMailNotificationSystem;
            // Subscribes to the model with BeforeReactionHigh priority in Identity mode.
            MainPropertySubscriber.SubscribeTo(WrapperMailNotificationSystem, new(Polynom.Common.Subscriptions.SubscriptionPriority.BeforeReactionHigh), Polynom.Common.Subscriptions.SubscriptionMode.Identity);

            // Parsing the name of ObjectType.MailNotificationSystem gives back that member, which
            // is paired with the model's ObjectId. If parsing failed, Identifier would stay unset.
            if (Enum.TryParse<ObjectType>(nameof(ObjectType.MailNotificationSystem), out var type))
                Identifier = new(type, WrapperMailNotificationSystem.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => WrapperMailNotificationSystem.StorageType.ToObjectStorageType();
        public override bool WrapperWriteAccess => WrapperMailNotificationSystem.WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public string Host
        {
            get => WrapperMailNotificationSystem.Host;
            set => WrapperMailNotificationSystem.Host = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public int Port
        {
            get => WrapperMailNotificationSystem.Port;
            set => WrapperMailNotificationSystem.Port = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public MailAuthenticationMechanism AuthenticationMechanism
        {
            // The model keeps its own enum type, so a read goes through
            // ToMailAuthenticationMechanism and a write through FromMailAuthenticationMechanism.
            // The same pattern applies to SecureSocketOptions and BodyEncoding.
            get => WrapperMailNotificationSystem.AuthenticationMechanism.ToMailAuthenticationMechanism();
            set => WrapperMailNotificationSystem.AuthenticationMechanism = value.FromMailAuthenticationMechanism();
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Login
        {
            get => WrapperMailNotificationSystem.Login;
            set => WrapperMailNotificationSystem.Login = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Password
        {
            get => WrapperMailNotificationSystem.Password;
            set => WrapperMailNotificationSystem.Password = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public MailSecureSocketOptions SecureSocketOptions
        {
            get => WrapperMailNotificationSystem.SecureSocketOptions.ToMailSecureSocketOptions();
            set => WrapperMailNotificationSystem.SecureSocketOptions = value.FromMailSecureSocketOptions();
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string From
        {
            get => WrapperMailNotificationSystem.From;
            set => WrapperMailNotificationSystem.From = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public MailBodyEncoding BodyEncoding
        {
            get => WrapperMailNotificationSystem.BodyEncoding.ToMailBodyEncoding();
            set => WrapperMailNotificationSystem.BodyEncoding = value.FromMailBodyEncoding();
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public SslProtocols SslProtocols
        {
            // SslProtocols is the System.Security.Authentication flags enum and passes through
            // unconverted, unlike the other enum settings.
            get => WrapperMailNotificationSystem.SslProtocols;
            set => WrapperMailNotificationSystem.SslProtocols = value;
        }

        public IMailNotificationSystemModel WrapperMailNotificationSystem { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void TestConnection()
        {
            // Returns nothing itself; the whole check is done by the model's TestConnection.
            WrapperMailNotificationSystem.TestConnection();
        }

        /// <summary>
        /// A model that doesn't implement IAbleToDie makes the cast yield null, so ?. gives null
        /// and ?? turns it into false; such an object is reported as not alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperMailNotificationSystem as IAbleToDie)?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base signing runs first, then the model's own SignAllDerived. The model step is
            // skipped when the model isn't an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperMailNotificationSystem as IModelObject)?.SignAllDerived();
        }
    }
}
