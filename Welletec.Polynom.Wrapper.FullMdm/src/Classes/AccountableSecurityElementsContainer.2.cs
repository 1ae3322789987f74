/*
 * Presents a tickets-model accountable security elements container as an ApiObject. The
 * constructor stores the wrapped container, subscribes the main property subscriber to it at
 * domain priority, and builds the identifier from the container's ObjectType and the wrapped
 * ObjectId. The owner role and the security elements collection are turned into API objects
 * through the registry factory. The add, remove and can-add/can-remove operations unwrap their
 * argument to its WrapperSecurityElement and delegate to the wrapped container.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class AccountableSecurityElementsContainer : ApiObject, IAccountableSecurityElementsContainer {
    /// <summary>
    /// Cached collection member, created on the first read of SecurityElements and reused on every
    /// later read.
    /// </summary>
    private ICollectionWrappingMember<ISecurityElement> _securityElementsMember;

    public AccountableSecurityElementsContainer(
        Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer wrapperAccountableSecurityElementsContainer,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry) {
        WrapperAccountableSecurityElementsContainer = wrapperAccountableSecurityElementsContainer;
        MainPropertySubscriber.SubscribeTo(WrapperAccountableSecurityElementsContainer,
            new SubscriptionInfo(SubscriptionPriority.Domain));
        // The enum member's own name is parsed back into its value, and Identifier is set only
        // when that parse succeeds.
        if (Enum.TryParse(nameof(ObjectType.AccountableSecurityElementsContainer), out ObjectType objType)) {
            Identifier = new ApiObjectIdentifier(objType, WrapperAccountableSecurityElementsContainer.ObjectId);
        }
    }

    public override bool WrapperWriteAccess => WrapperAccountableSecurityElementsContainer.WriteAccess;

    /// <summary>
    /// The factory result is cast with `as`, so this is null when the created object does not
    /// implement the owner interface.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    public IAccountableSecurityElementsContainerOwner AccountableSecurityElementsContainerOwner =>
        Registry.Factory.Create(WrapperAccountableSecurityElementsContainer
            .AccountableSecurityElementsContainerOwner) as IAccountableSecurityElementsContainerOwner;

    /// <summary>
    /// `??=` builds the collection member over the wrapped SecurityElements only once, and the same
    /// Collection instance is returned afterwards.
    /// </summary>
    public IModelCollection<ISecurityElement> SecurityElements =>
        (_securityElementsMember ??=
            Registry.Factory.CreateCollectionMember<Security.Extensions.Model.ISecurityElement, ISecurityElement>(
                WrapperAccountableSecurityElementsContainer.SecurityElements, this,
                nameof(SecurityElements))).Collection;

    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public bool IsReadOnly => WrapperAccountableSecurityElementsContainer.IsReadOnly;

    /// <summary>
    /// A null argument reaches the wrapped container as null through `?.`; the boolean result comes
    /// from the wrapped call.
    /// </summary>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public bool AddSecurityElement(ISecurityElement securityElement) {
        return WrapperAccountableSecurityElementsContainer.AddSecurityElement(securityElement?.WrapperSecurityElement);
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public bool RemoveSecurityElement(ISecurityElement securityElement) {
        return WrapperAccountableSecurityElementsContainer.RemoveSecurityElement(
            securityElement?.WrapperSecurityElement);
    }

    /// <summary>
    /// Check-only counterpart of AddSecurityElement, with the same unwrapping and null handling.
    /// </summary>
    public bool CanAddSecurityElement(ISecurityElement securityElement) {
        return WrapperAccountableSecurityElementsContainer.CanAddSecurityElement(securityElement?
            .WrapperSecurityElement);
    }

    /// <summary>
    /// Check-only counterpart of RemoveSecurityElement, with the same unwrapping and null handling.
    /// </summary>
    public bool CanRemoveSecurityElement(ISecurityElement securityElement) {
        return WrapperAccountableSecurityElementsContainer.CanRemoveSecurityElement(securityElement
            ?.WrapperSecurityElement);
    }

    public Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.IAccountableSecurityElementsContainer WrapperAccountableSecurityElementsContainer { get; }
}
