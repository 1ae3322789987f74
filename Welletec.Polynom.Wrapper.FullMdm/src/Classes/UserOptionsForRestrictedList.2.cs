/*
 * Wraps a per-user restricted-list option object for the API. Its enabled and mandatory flags are
 * forwarded to the wrapped Properties security object, and its restricted list is produced by
 * Registry.Factory.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed class UserOptionsForRestrictedList : ApiObject, IUserOptionsForRestrictedList
    {
        public UserOptionsForRestrictedList(Properties.Extensions.Model.Security.IUserOptionsForRestrictedList wrapperUserOptionsForRestrictedList, Registries.IFullMdmRegistry registry,
            Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Stored before the subscription and the identifier lookup, because both read the
            // wrapped object.
            WrapperUserOptionsForRestrictedList = wrapperUserOptionsForRestrictedList;
            MainPropertySubscriber.SubscribeTo(WrapperUserOptionsForRestrictedList);

            // Identifier is set only if "UserOptionsForRestrictedList" parses as an
            // Enums.ObjectType member.
            if (Enum.TryParse("UserOptionsForRestrictedList", out Enums.ObjectType objectTypeObject))
            {
                Identifier = new ApiObjectIdentifier(objectTypeObject, WrapperUserOptionsForRestrictedList.ObjectId);
            }
        }
        public override bool WrapperWriteAccess => WrapperUserOptionsForRestrictedList.WriteAccess;

        public Properties.Extensions.Model.Security.IUserOptionsForRestrictedList WrapperUserOptionsForRestrictedList { get; }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsEnabled 
        { 
            get => WrapperUserOptionsForRestrictedList.IsEnabled;
            set => WrapperUserOptionsForRestrictedList.IsEnabled = value;
        }

        /// <summary>
        /// Read-only here: the wrapped value is reported, but no setter is offered.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsMandatory => WrapperUserOptionsForRestrictedList.IsMandatory;

        /// <summary>
        /// A new factory call on each read, with null when the result is not an
        /// Interfaces.IRestrictedList.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IRestrictedList RestrictedList => Registry.Factory.Create(WrapperUserOptionsForRestrictedList.RestrictedList) as Interfaces.IRestrictedList;
    }
}
