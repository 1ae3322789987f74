/*
 * Adapts a security element from the security wrapper model into a FullMdm ApiObject that reads
 * and writes straight through to the wrapper. The constructor stores the wrapper, subscribes the
 * inherited MainPropertySubscriber to it and derives an identifier from the ObjectType enum. Code
 * and Description delegate to the wrapper. SecurityManager turns the wrapper's manager into a
 * FullMdm object through the registry factory. Derived classes such as SecurityAccessSubject run
 * this constructor first and may overwrite the identifier.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class SecurityElement : ApiObject, Interfaces.ISecurityElement, Interfaces.IAbleToHaveDescription, Interfaces.IApiObject, Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, IPublisher, ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Interfaces.ICodeableApiObject, Interfaces.IAbleToHaveExternalId
    {
        public SecurityElement(Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement wrapperSecurityElement, Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper)
            :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperSecurityElement = wrapperSecurityElement;
            // The subscription uses high priority and the default SubscriptionMode, and is made
            // before any derived constructor body runs.
            MainPropertySubscriber.SubscribeTo(WrapperSecurityElement, new SubscriptionInfo(SubscriptionPriority.High), default(SubscriptionMode));
            // The identifier is set only when ObjectType has a member named exactly
            // SecurityElement, since this TryParse overload matches case-sensitively; otherwise
            // Identifier is left unset here.
            if (System.Enum.TryParse("SecurityElement", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperSecurityElement.ObjectId);
            }
        }
        public override ObjectStorageType WrapperStorageType => Helpers.EnumConverter.ToObjectStorageType(WrapperSecurityElement.StorageType);
        public override bool WrapperWriteAccess => WrapperSecurityElement.WriteAccess;
        public System.Guid ExternalId => WrapperSecurityElement.ExternalId;
        /// <summary>
        /// There is no local copy of Code: reads and writes go directly to the wrapper, so callers
        /// always see the wrapper's current value.
        /// </summary>
        public string Code
        {
            get => WrapperSecurityElement.Code;
            set
            {
                WrapperSecurityElement.Code = value;
            }
        }
        /// <summary>
        /// The property carries the IsRtf generation option, but its accessors pass the string
        /// through to the wrapper unchanged.
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperSecurityElement.Description;
            set
            {
                WrapperSecurityElement.Description = value;
            }
        }
        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityManager SecurityManager
        {
            get
            {
                // Each read asks the registry factory to build an object for the wrapper's
                // security manager. The as-cast yields null when the result does not implement the
                // FullMdm ISecurityManager.
                return Registry.Factory.Create(WrapperSecurityElement.SecurityManager) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityManager;
            }
        }
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement WrapperSecurityElement { get; }
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription? WrapperAbleToHaveDescription => WrapperSecurityElement;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject? WrapperCodeableApiObject => WrapperSecurityElement;
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId? WrapperAbleToHaveExternalId => WrapperSecurityElement;
        public override bool WrapperIsAlive()
        {
            // A null wrapper and a wrapper whose IsAlive is false both yield false.
            return this.WrapperSecurityElement?.IsAlive == true;
        }
        public override void WrapperSignAllDerived()
        {
            // The ApiObject signing step runs before the call is forwarded to the wrapper; a null
            // wrapper skips only the forwarded call.
            base.WrapperSignAllDerived();
            this.WrapperSecurityElement?.SignAllDerived();
        }
    }
}
