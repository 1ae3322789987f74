/*
 * Wraps a security-model user options entry for one restricted list as the FullMdm
 * IUserOptionsForRestrictedList API object. The constructor stores the wrapper, subscribes to its
 * property changes and sets the identifier. IsEnabled is read and written through, while
 * IsMandatory is read-only, and the RestrictedList role is wrapped by the registry factory on each
 * read.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class UserOptionsForRestrictedList : ApiObject, IUserOptionsForRestrictedList
    {
        public UserOptionsForRestrictedList(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList wrapperUserOptionsForRestrictedList, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Set before the subscription and the identifier, because both read this property.
            this.WrapperUserOptionsForRestrictedList = wrapperUserOptionsForRestrictedList;
            MainPropertySubscriber.SubscribeTo(this.WrapperUserOptionsForRestrictedList, new SubscriptionInfo(), SubscriptionMode.External);
            // If "UserOptionsForRestrictedList" is not an ObjectType member, Identifier stays
            // unset and no exception is raised.
            if (Enum.TryParse<ObjectType>("UserOptionsForRestrictedList", out var type))
                this.Identifier = new ApiObjectIdentifier(type, this.WrapperUserOptionsForRestrictedList.ObjectId);
        }

        /// <inheritdoc />
        public override bool WrapperWriteAccess => this.WrapperUserOptionsForRestrictedList.WriteAccess;

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsEnabled
        {
            // Read and written directly on the wrapper; IsMandatory below has no setter, so only
            // this flag is writable through this object.
            get => this.WrapperUserOptionsForRestrictedList.IsEnabled;
            set => this.WrapperUserOptionsForRestrictedList.IsEnabled = value;
        }

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsMandatory => this.WrapperUserOptionsForRestrictedList.IsMandatory;

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Role)]
        public IRestrictedList RestrictedList => this.Registry.Factory.Create(this.WrapperUserOptionsForRestrictedList.RestrictedList) as IRestrictedList;

        
        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList WrapperUserOptionsForRestrictedList { get; }
    }
}
