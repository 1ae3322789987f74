/*
 * Exposes one business-process display item from the tickets model as a writable, deletable API
 * object. Read-only properties pass straight through to the wrapped item. The accountable user is
 * converted with the factory when read and unwrapped to the security-model user when written.
 * Deletion and the signing of derived values are forwarded to the wrapped item, with signing
 * running after the base class's own signing.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class BusinessProcessDisplayItem : ApiObject, IBusinessProcessDisplayItem
    {
        public BusinessProcessDisplayItem(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem wrapperBusinessProcessDisplayItem,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBusinessProcessDisplayItem = wrapperBusinessProcessDisplayItem;
            MainPropertySubscriber.SubscribeTo(WrapperBusinessProcessDisplayItem, new SubscriptionInfo(SubscriptionPriority.Large));
            if (Enum.TryParse<ObjectType>(nameof(BusinessProcessDisplayItem), out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperBusinessProcessDisplayItem.ObjectId);
        }
        /// <summary>
        /// Write access comes from the wrapped item viewed as IStoreable, not from this wrapper.
        /// </summary>
        public override bool WrapperWriteAccess => (WrapperBusinessProcessDisplayItem as IStoreable).WriteAccess;
        /// <summary>
        /// The getter wraps the model user through the factory; the as-cast gives null if the
        /// result is not an IUser. The setter stores the underlying WrapperUser, and assigning null
        /// clears the accountable user.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IUser CurrentAccountableUser { get => Registry.Factory.Create(WrapperBusinessProcessDisplayItem.CurrentAccountableUser) as IUser; set => WrapperBusinessProcessDisplayItem.CurrentAccountableUser = value != null ? value.WrapperUser : null; }
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanSetCurrentAccountableUser => WrapperBusinessProcessDisplayItem.CanSetCurrentAccountableUser;
        /// <summary>
        /// Derived attributes from here down are read live from the wrapped item each time.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string NatureOfWork => WrapperBusinessProcessDisplayItem.NatureOfWork;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public string TaskName => WrapperBusinessProcessDisplayItem.TaskName;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsCompleted => WrapperBusinessProcessDisplayItem.IsCompleted;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public DateTime DateOfCompletion => WrapperBusinessProcessDisplayItem.DateOfCompletion;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanDelete => WrapperBusinessProcessDisplayItem.CanDelete;
        /// <summary>
        /// Cached member for AvailableAccountableUsers, created on first read.
        /// </summary>
        ICollectionWrappingMember<IUser> _availableAccountableUsersMember;
        public IModelCollection<IUser> AvailableAccountableUsers
        {
            // Maps security-model users to API users; built once, owned by this object under
            // "AvailableAccountableUsers".
            get => (_availableAccountableUsersMember ?? (_availableAccountableUsersMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser, IUser>(WrapperBusinessProcessDisplayItem.AvailableAccountableUsers, this, "AvailableAccountableUsers"))).Collection;
        }
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem WrapperBusinessProcessDisplayItem { get; }
        /// <summary>
        /// Hands the wrapped item to callers as IDeleteable.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => WrapperBusinessProcessDisplayItem;
        public void Delete() => (WrapperBusinessProcessDisplayItem as IDeleteable).Delete();
        /// <summary>
        /// Base signing runs first, then the wrapped item's; the null-conditional skips the second
        /// step if no wrapped item is held.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperBusinessProcessDisplayItem?.SignAllDerived();
        }
    }
}
