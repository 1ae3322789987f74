/*
 * Exposes a model-side external authorization as a FullMdm API object, forwarding every attribute
 * read and write to the wrapped object. The constructor stores the wrapped object, subscribes to
 * its property changes and builds the identifier. After that, storage type, write access, liveness
 * and derived-signing all delegate to the wrapped object. The broker configuration role is turned
 * into an API object through the registry factory.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using WrapperAuthorizations = Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class ExternalAuthorization : ApiObject, IExternalAuthorization
    {
        public ExternalAuthorization(WrapperAuthorizations.IExternalAuthorization wrapperExternalAuthorization, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperExternalAuthorization = wrapperExternalAuthorization;
            // The subscription reads the WrapperExternalAuthorization property, so it must follow
            // the assignment above or it would subscribe to null.
            MainPropertySubscriber.SubscribeTo(WrapperExternalAuthorization);

            // If ObjectType has no member named like this, TryParse fails and no identifier is set
            // by this constructor.
            if (Enum.TryParse("ExternalAuthorization", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperExternalAuthorization.ObjectId);
            }
        }

        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperExternalAuthorization.StorageType);

        public override bool WrapperWriteAccess => WrapperExternalAuthorization.WriteAccess;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool Usage
        {
            get => WrapperExternalAuthorization.Usage;
            set => WrapperExternalAuthorization.Usage = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime LastTimestamp => WrapperExternalAuthorization.LastTimestamp;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool SyncProcessState => WrapperExternalAuthorization.SyncProcessState;

        [MetaMemberType(MemberTypes.Role)]
        public IBrokerConfiguration BrokerConfiguration => Registry.Factory.Create(WrapperExternalAuthorization.BrokerConfiguration) as IBrokerConfiguration;

        [MetaMemberType(MemberTypes.Attribute)]
        public string Url
        {
            get => WrapperExternalAuthorization.Url;
            set => WrapperExternalAuthorization.Url = value;
        }

        public WrapperAuthorizations.IExternalAuthorization WrapperExternalAuthorization { get; }

        /// <summary>
        /// A wrapped object that does not implement IAbleToDie is reported as not alive rather than
        /// throwing.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperExternalAuthorization as IAbleToDie)?.IsAlive ?? false;

        /// <summary>
        /// Base signing runs first; the wrapped object is then signed only if it is an
        /// IModelObject, otherwise only the base part runs.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            (WrapperExternalAuthorization as IModelObject)?.SignAllDerived();
        }
    }
}
