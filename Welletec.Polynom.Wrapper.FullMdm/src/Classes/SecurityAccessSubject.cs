/*
 * Adapts a security access subject from the security wrapper model into the FullMdm API object
 * layer, building on SecurityElement. The constructor first lets the base class store and
 * subscribe to the same wrapper. It then keeps its own typed reference, subscribes again and sets
 * its own identifier. Every property, and the liveness and signing methods, read from or forward
 * to that one wrapper object.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class SecurityAccessSubject : SecurityElement, Interfaces.ISecurityAccessSubject, Interfaces.ISecurityElement, Interfaces.IAbleToHaveDescription, Interfaces.IApiObject, Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, IPublisher, ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Interfaces.ICodeableApiObject, Interfaces.IAbleToHaveExternalId, Interfaces.IAbleToHaveId
    {
        public SecurityAccessSubject(Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityAccessSubject wrapperSecurityAccessSubject, Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper)
            :
            base(wrapperSecurityAccessSubject, registry, subscriptionsManager, objectIdMapper)
        {
            // This is the same reference the base constructor already stored as
            // WrapperSecurityElement, so both levels point at one wrapper instance.
            WrapperSecurityAccessSubject = wrapperSecurityAccessSubject;
            MainPropertySubscriber.SubscribeTo(WrapperSecurityAccessSubject, new SubscriptionInfo(SubscriptionPriority.High), default(SubscriptionMode));
            // This runs after the base constructor. When ObjectType has a member named
            // SecurityAccessSubject, this identifier replaces the SecurityElement one; if the
            // parse fails, the base identifier stays.
            if (System.Enum.TryParse("SecurityAccessSubject", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperSecurityAccessSubject.ObjectId);
            }
        }
        /// <summary>
        /// The storage type is converted from the wrapper's own enum through EnumConverter on each
        /// read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => Helpers.EnumConverter.ToObjectStorageType(WrapperSecurityAccessSubject.StorageType);
        public override bool WrapperWriteAccess => WrapperSecurityAccessSubject.WriteAccess;
        public System.Guid Id => WrapperSecurityAccessSubject.Id;
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityAccessSubject WrapperSecurityAccessSubject { get; }
        /// <summary>
        /// This hides the base property of the same name and returns the same wrapper object typed
        /// as ISecurityElement; the next three properties do the same for the other wrapper
        /// interfaces.
        /// </summary>
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement? WrapperSecurityElement => WrapperSecurityAccessSubject;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription? WrapperAbleToHaveDescription => WrapperSecurityAccessSubject;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject? WrapperCodeableApiObject => WrapperSecurityAccessSubject;
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId? WrapperAbleToHaveExternalId => WrapperSecurityAccessSubject;
        public override bool WrapperIsAlive()
        {
            // A null wrapper and a wrapper whose IsAlive is false both yield false.
            return this.WrapperSecurityAccessSubject?.IsAlive == true;
        }
        public override void WrapperSignAllDerived()
        {
            // The base call already forwards SignAllDerived to this same wrapper object, so the
            // wrapper receives it once from each level, base first.
            base.WrapperSignAllDerived();
            this.WrapperSecurityAccessSubject?.SignAllDerived();
        }
    }
}
