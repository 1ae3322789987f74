/*
 * Adapts a security-elements container from the ticket model to the FullMdm API. The constructor
 * stores the wrapped object, subscribes to it so its events are re-emitted under this object, and
 * builds the identifier from the wrapped ObjectId. Roles and collections become API objects
 * through Registry.Factory on each read. The add, remove, can-add and can-remove operations pass
 * the unwrapped security element to the wrapped container and return its answer. Only write access
 * is taken from the wrapped object; storage type, liveness and derived signing keep the ApiObject
 * defaults.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class AccountableSecurityElementsContainer : ApiObject, IAccountableSecurityElementsContainer
    {
        public AccountableSecurityElementsContainer(Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer wrapperAccountableSecurityElementsContainer, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperAccountableSecurityElementsContainer = wrapperAccountableSecurityElementsContainer;
            MainPropertySubscriber.SubscribeTo(WrapperAccountableSecurityElementsContainer,
                new SubscriptionInfo(SubscriptionPriority.Normal));

            // If ObjectType has no member with exactly this name, Identifier keeps its default
            // value, whose ObjectId is 0, so IsEmpty reports true.
            if (Enum.TryParse("AccountableSecurityElementsContainer", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperAccountableSecurityElementsContainer.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperAccountableSecurityElementsContainer.WriteAccess;

        /// <summary>
        /// The factory result is cast with as, so an owner that the factory does not map to
        /// IAccountableSecurityElementsContainerOwner comes back as null instead of throwing.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IAccountableSecurityElementsContainerOwner AccountableSecurityElementsContainerOwner => Registry.Factory.Create(WrapperAccountableSecurityElementsContainer.AccountableSecurityElementsContainerOwner) as IAccountableSecurityElementsContainerOwner;

        /// <summary>
        /// The soft-reference field is passed by ref, so the factory can read and replace the
        /// collection member stored there between calls.
        /// </summary>
        public IModelCollection<ISecurityElement> SecurityElements => Registry.Factory.EnsureCollectionMember(ref _securityElementsMember, WrapperAccountableSecurityElementsContainer.SecurityElements, this, nameof(SecurityElements)).Collection;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsReadOnly => WrapperAccountableSecurityElementsContainer.IsReadOnly;

        public Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer WrapperAccountableSecurityElementsContainer { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool AddSecurityElement(ISecurityElement securityElement)
        {
            // A null element reaches the wrapped container as a null argument through ?., so that
            // container decides the outcome for null; the same holds for the other three
            // operations.
            return WrapperAccountableSecurityElementsContainer.AddSecurityElement(securityElement?.WrapperSecurityElement);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool RemoveSecurityElement(ISecurityElement securityElement)
        {
            return WrapperAccountableSecurityElementsContainer.RemoveSecurityElement(securityElement?.WrapperSecurityElement);
        }

        public bool CanAddSecurityElement(ISecurityElement securityElement)
        {
            return WrapperAccountableSecurityElementsContainer.CanAddSecurityElement(securityElement?.WrapperSecurityElement);
        }

        public bool CanRemoveSecurityElement(ISecurityElement securityElement)
        {
            return WrapperAccountableSecurityElementsContainer.CanRemoveSecurityElement(securityElement?.WrapperSecurityElement);
        }

        private SoftReference<ICollectionWrappingMember<ISecurityElement>> _securityElementsMember;
    }
}
