/*
 * Wraps a user's restricted-list options as an API object. It exposes two boolean flags and a
 * collection of per-list options, which is created through the registry factory on first access
 * and then cached. Unlike the restricted-list wrappers, the flag setters write straight to the
 * wrapped object, with no comparison and no event logging. The constructor stores the wrapped
 * object, subscribes to it for instant changes and sets the identifier when the type name parses.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using IRestrictedListUserOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions;
using IUserOptionsForRestrictedList = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed partial class RestrictedListUserOptions : ApiObject, Interfaces.IRestrictedListUserOptions
    {
        public RestrictedListUserOptions(IRestrictedListUserOptions wrapperRestrictedListUserOptions, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must come first, since the subscription and identifier read this property.
            WrapperRestrictedListUserOptions = wrapperRestrictedListUserOptions;

            MainPropertySubscriber.SubscribeTo(WrapperRestrictedListUserOptions,
                new SubscriptionInfo(SubscriptionPriority.Regular), SubscriptionMode.Instant);

            if (Enum.TryParse("RestrictedListUserOptions", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperRestrictedListUserOptions).ObjectId);
        }
        
        private ICollectionWrappingMember<Interfaces.IUserOptionsForRestrictedList> _userOptionsForRestrictedListsMember;
        /// <summary>
        /// The member is created once via ??= and then reused, so every call returns the same
        /// member's Collection.
        /// </summary>
        public IModelCollection<Interfaces.IUserOptionsForRestrictedList> UserOptionsForRestrictedLists => (_userOptionsForRestrictedListsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList, Interfaces.IUserOptionsForRestrictedList>(WrapperRestrictedListUserOptions.UserOptionsForRestrictedLists, this)).Collection;
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsSuitableForAllRestrictedLists
        {
            get => WrapperRestrictedListUserOptions.IsSuitableForAllRestrictedLists;
            // Assigned even when unchanged, and no event log entry is written for it.
            set => WrapperRestrictedListUserOptions.IsSuitableForAllRestrictedLists = value;
        }
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsWithoutAllRestrictedLists
        {
            get => WrapperRestrictedListUserOptions.IsWithoutAllRestrictedLists;
            // Like the flag above, written directly with no change check or logging.
            set => WrapperRestrictedListUserOptions.IsWithoutAllRestrictedLists = value;
        }
        public IRestrictedListUserOptions WrapperRestrictedListUserOptions { get; }

        public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperRestrictedListUserOptions).StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => ((IStoreable)WrapperRestrictedListUserOptions).WriteAccess;


        /// <summary>
        /// False only when WrapperRestrictedListUserOptions is null; otherwise the wrapped object's
        /// IsAlive is returned.
        /// </summary>
        public override bool WrapperIsAlive() => ((IAbleToDie)WrapperRestrictedListUserOptions)?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base class marks its derived data first, then the wrapped model object, if
            // present, marks its own.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperRestrictedListUserOptions)?.SignAllDerived();
        }
    }
}
