/*
 * Exposes a wrapped broker configuration through IBrokerConfiguration as an abstract base, holding
 * no connection settings of its own. Host, Login, Password, Port and QueueName each read from and
 * write straight to the wrapper, and all five are tagged as attribute members through
 * MetaMemberType. The constructor stores the wrapper, subscribes MainPropertySubscriber to it and
 * derives the identifier from the BrokerConfiguration object type and the wrapper's ObjectId.
 * Storage type, write access, liveness and derived signing also come from the wrapper. Being
 * abstract, it can only be instantiated through derived types.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="IBrokerConfiguration"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class BrokerConfiguration : ApiObject,
        IBrokerConfiguration
    {
        /// <summary>
        /// Создает экземпляр класса <see cref="BrokerConfiguration"/>. 
        /// </summary>
        /// <param name="wrapperBrokerConfiguration">Обертка над <see cref="Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration"/>.</param>
        /// <param name="registry"><see cref="IFullMdmRegistry"/>.</param>
        /// <param name="subscriptionsManager"><see cref="ISubscriptionsManager"/>.</param>
        /// <param name="objectIdMapper"><see cref="IObjectIdMapper"/>.</param>
        public BrokerConfiguration(Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration wrapperBrokerConfiguration, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned before the subscription and identifier steps, both of which read it.
            WrapperBrokerConfiguration = wrapperBrokerConfiguration;
            MainPropertySubscriber.SubscribeTo(WrapperBrokerConfiguration, new(SubscriptionPriority.Normal), SubscriptionMode.Direct);
            // nameof returns "BrokerConfiguration", which parses back to that ObjectType member,
            // so the identifier is built from it and the wrapper's ObjectId.
            if (Enum.TryParse(nameof(ObjectType.BrokerConfiguration), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperBrokerConfiguration.ObjectId);
        }
        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => WrapperBrokerConfiguration.StorageType.ToObjectStorageType();
        /// <inheritdoc/>
        public override bool WrapperWriteAccess => WrapperBrokerConfiguration.WriteAccess;
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Host
        {
            get
            {
                // Nothing is cached here: each read goes to the wrapper, so a value changed on the
                // wrapper elsewhere shows up on the next read.
                return WrapperBrokerConfiguration.Host;
            }
            set
            {
                // The value goes to the wrapper unchanged; no validation, trimming or permission
                // check is made at this level.
                WrapperBrokerConfiguration.Host = value;
            }
        }
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Login
        {
            get
            {
                return WrapperBrokerConfiguration.Login;
            }
            set
            {
                WrapperBrokerConfiguration.Login = value;
            }
        }
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Password
        {
            get
            {
                // Returned exactly as the wrapper holds it; this class neither stores nor
                // transforms it.
                return WrapperBrokerConfiguration.Password;
            }
            set
            {
                // Forwarded as given, including null or empty strings, with no check in this
                // class.
                WrapperBrokerConfiguration.Password = value;
            }
        }
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public int Port
        {
            get
            {
                return WrapperBrokerConfiguration.Port;
            }
            set
            {
                // No range check is made here: a value such as 0, -1 or 70000 reaches the wrapper
                // as is.
                WrapperBrokerConfiguration.Port = value;
            }
        }
        /// <inheritdoc/>
        [MetaMemberType(MemberTypes.Attribute)]
        public string QueueName
        {
            get
            {
                return WrapperBrokerConfiguration.QueueName;
            }
            set
            {
                // Like the other setters, this writes through at once; there is no local copy to
                // flush later.
                WrapperBrokerConfiguration.QueueName = value;
            }
        }

        /// <summary>
        /// Обертка над <see cref="Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration"/>.
        /// </summary>
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IBrokerConfiguration WrapperBrokerConfiguration { get; }

        /// <inheritdoc />
        public override bool WrapperIsAlive()
        {
            // A null wrapper counts as not alive instead of throwing.
            return WrapperBrokerConfiguration?.IsAlive ?? false;
        }
        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // Base signing first, then the wrapper's; the ?. on the next line skips the wrapper
            // when it is null.
            base.WrapperSignAllDerived();
            WrapperBrokerConfiguration?.SignAllDerived();
        }
    }
}
