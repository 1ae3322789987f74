/*
 * Presents an SSL configuration from the security model as an API object whose four attributes
 * (certificate path, certificate passphrase, server name and whether remote certificate chain
 * errors are ignored) pass straight through to the wrapped configuration. The constructor stores
 * that configuration, subscribes to it at normal priority and builds an identifier from the
 * ObjectType member of the same name. Storage type, write access, liveness and derived-signing
 * come from casting the wrapped configuration to the model interfaces.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class SslConfiguration : ApiObject, ISslConfiguration
    {
        public SslConfiguration(Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration wrapperSslConfiguration, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must precede the subscription and identifier steps, which both read this property.
            WrapperSslConfiguration = wrapperSslConfiguration;
            MainPropertySubscriber.SubscribeTo(
                WrapperSslConfiguration, new SubscriptionInfo(SubscriptionPriority.Normal));

            // If ObjectType lacks a member named exactly "SslConfiguration", Identifier is not
            // assigned here.
            if (Enum.TryParse("SslConfiguration", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperSslConfiguration.ObjectId);
            }
        }
        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperSslConfiguration).StorageType);

        public override bool WrapperWriteAccess => ((IStoreable)WrapperSslConfiguration).WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public string CertificatePath
        {
            get => WrapperSslConfiguration.CertificatePath;

            // Writes through with no comparison or event logging, so every assignment reaches the
            // wrapped configuration, even one that repeats the current value.
            set
            {
                WrapperSslConfiguration.CertificatePath = value;
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string CertificatePassphrase
        {
            get => WrapperSslConfiguration.CertificatePassphrase;

            set
            {
                WrapperSslConfiguration.CertificatePassphrase = value;
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string ServerName
        {
            get => WrapperSslConfiguration.ServerName;

            set
            {
                WrapperSslConfiguration.ServerName = value;
            }
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IgnoreRemoteCertificateChainErrors
        {
            get => WrapperSslConfiguration.IgnoreRemoteCertificateChainErrors;

            set
            {
                WrapperSslConfiguration.IgnoreRemoteCertificateChainErrors = value;
            }
        }

        public Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration WrapperSslConfiguration { get; }

        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped configuration is null.
            return ((IAbleToDie) WrapperSslConfiguration)?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class signs first, then the wrapped configuration.
            base.WrapperSignAllDerived();
            ((IModelObject) WrapperSslConfiguration)?.SignAllDerived();
        }
    }
}
