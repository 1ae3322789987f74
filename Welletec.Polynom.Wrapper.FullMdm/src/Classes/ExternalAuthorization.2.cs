/*
 * Adapts a security-layer external authorization to the FullMdm API model. The constructor stores
 * the wrapped object, subscribes the main property subscriber to it, and builds the identifier
 * from its ObjectId. Attribute properties then read and write straight through to the wrapped
 * object. The broker configuration role is turned into an API object by the registry factory, and
 * liveness and derived signing are handed on to the wrapped object.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class ExternalAuthorization : ApiObject, IExternalAuthorization
    {
        public ExternalAuthorization(
            Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization wrapperExternalAuthorization,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper
            ) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned first, because the subscription and the identifier below both read
            // this property.
            WrapperExternalAuthorization = wrapperExternalAuthorization;

            MainPropertySubscriber.SubscribeTo(WrapperExternalAuthorization);
            
            // The ObjectType member is found by name; if parsing fails, this constructor leaves
            // Identifier unset.
            if (Enum.TryParse("ExternalAuthorization", out ObjectType ot))
            {
                Identifier = new ApiObjectIdentifier(ot, WrapperExternalAuthorization.ObjectId);
            }
        }

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.IExternalAuthorization WrapperExternalAuthorization { get; }

        /// <summary>
        /// Storage type and write access are taken from the wrapped object on every read, with the
        /// storage type mapped to the FullMdm enum.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperExternalAuthorization.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperExternalAuthorization.WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool Usage
        {
            get => WrapperExternalAuthorization.Usage;
            set => WrapperExternalAuthorization.Usage = value;
        }

        /// <summary>
        /// Read-only here: the timestamp and sync state only pass through the wrapped object's
        /// current values.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime LastTimestamp => WrapperExternalAuthorization.LastTimestamp;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool SyncProcessState => WrapperExternalAuthorization.SyncProcessState;

        [MetaMemberType(MemberTypes.Role)]
        public IBrokerConfiguration BrokerConfiguration
        {
            // A new factory call is made on every read, and the "as" cast yields null if the
            // factory returns something that is not an IBrokerConfiguration.
            get => Registry.Factory.Create(WrapperExternalAuthorization.BrokerConfiguration) as IBrokerConfiguration;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Url
        {
            get => WrapperExternalAuthorization.Url;
            set => WrapperExternalAuthorization.Url = value;
        }

        /// <summary>
        /// A null wrapped object counts as not alive rather than throwing.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperExternalAuthorization?.IsAlive ?? false;

        /// <summary>
        /// Base derived members are signed first, then the wrapped object's; the null-conditional
        /// call skips the second step if nothing is wrapped.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperExternalAuthorization?.SignAllDerived();
        }
    }
}
