/*
 * Exposes user options from the security model as an API object whose restricted-list settings
 * live on a separate object reached through WrapperUserOptions.RestrictedListUserOptions. The
 * constructor subscribes to the wrapped options and sets the identifier. After that, the
 * collection and both flags read and write that restricted-list object on every access. Storage
 * type, write access, liveness and derived signing are forwarded to the wrapped options.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using IUserOptionsForRestrictedList = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUserOptionsForRestrictedList;
using IUserOptions = Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions;
using IRestrictedListUserOptions = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IRestrictedListUserOptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class AdditionalUserOptions : ApiObject, IAdditionalUserOptions
    {
        public AdditionalUserOptions(IUserOptions wrapperUserOptions, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperUserOptions = wrapperUserOptions;
            MainPropertySubscriber.SubscribeTo(WrapperUserOptions, new SubscriptionInfo(SubscriptionPriority.Normal));

            if (Enum.TryParse("AdditionalUserOptions", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperUserOptions.ObjectId);
            }
        }

        public IModelCollection<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists => Registry.Factory.EnsureCollectionMember(ref _userOptionsForRestrictedListsMember, RestrictedListUserOptions.UserOptionsForRestrictedLists, this, nameof(UserOptionsForRestrictedLists)).Collection;

        /// <summary>
        /// Casting through object lets this compile whatever the declared type of the returned
        /// property is; at run time it throws InvalidCastException if the object does not implement
        /// the aliased IRestrictedListUserOptions.
        /// </summary>
        private IRestrictedListUserOptions RestrictedListUserOptions => (IRestrictedListUserOptions)(object)WrapperUserOptions.RestrictedListUserOptions;

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsSuitableForAllRestrictedLists
        {
            // Not cached: each get or set goes through RestrictedListUserOptions again, so it
            // follows whatever object the wrapped options return at that moment.
            get => RestrictedListUserOptions.IsSuitableForAllRestrictedLists;
            set => RestrictedListUserOptions.IsSuitableForAllRestrictedLists = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsWithoutAllRestrictedLists
        {
            get => RestrictedListUserOptions.IsWithoutAllRestrictedLists;
            set => RestrictedListUserOptions.IsWithoutAllRestrictedLists = value;
        }

        public IUserOptions WrapperUserOptions { get; }

        public override ObjectStorageType WrapperStorageType => WrapperUserOptions.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperUserOptions.WriteAccess;

        public override bool WrapperIsAlive()
        {
            // Reports dead whenever the wrapped options do not implement IAbleToDie, not only when
            // they say they are dead.
            return (WrapperUserOptions as IAbleToDie)?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base step runs first; the wrapped options then sign their derived values only if
            // they are an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperUserOptions as IModelObject)?.SignAllDerived();
        }

        private SoftReference<ICollectionWrappingMember<IUserOptionsForRestrictedList>> _userOptionsForRestrictedListsMember;
    }
}
