/*
 * Wraps a search-model stored condition as an API object. Its name, owner scope, condition and
 * deletion all pass through to the wrapped instance. Wrapped objects it returns are turned into
 * API objects by the registry factory on each read, and API objects assigned to it are unwrapped
 * back to their underlying instances. The constructor keeps the wrapped object, subscribes to all
 * of its property changes at post-API priority, and then builds the identifier from the parsed
 * object type and the wrapped ObjectId.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using Presentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName;
using PresentationNac = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
using Scopes = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Search = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StoredCondition : ApiObject, IStoredCondition
    {
        /// <summary>
        /// The wrapped object is assigned first because both the subscription and the identifier
        /// read it.
        /// </summary>
        public StoredCondition(
            Search::IStoredCondition wrapperStoredCondition,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStoredCondition = wrapperStoredCondition;

            MainPropertySubscriber.SubscribeTo(
                WrapperStoredCondition,
                new SubscriptionInfo(
                    SubscriptionPriority.PostApi),
                    SubscriptionMode.AllProperties);

            // Identifier is set only when the literal parses to an ObjectType member; otherwise
            // this constructor leaves it unassigned.
            if (Enum.TryParse("StoredCondition", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperStoredCondition.ObjectId);
            }
        }

        #region Derived

        /// <summary>
        /// The conversion runs on every read, so the value always reflects the wrapped object's
        /// current storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType =>
            EnumConverter.ToObjectStorageType(WrapperStoredCondition.StorageType);

        public override bool WrapperWriteAccess =>
            WrapperStoredCondition.WriteAccess;

        public Search::IStoredCondition WrapperStoredCondition { get; }

        #endregion Derived

        #region Property

        public IPropertyOwnerScope OwnerScope
        {
            // A new factory result is produced per read, and the hard cast throws
            // InvalidCastException if that result is not an IPropertyOwnerScope, whereas the 'as'
            // casts below yield null instead.
            get => (IPropertyOwnerScope)Registry.Factory.Create(WrapperStoredCondition.OwnerScope);
            set => WrapperStoredCondition.OwnerScope = (Scopes::IOwnerScope)value.WrapperPropertyOwnerScope;
        }

        public string Name
        {
            get => WrapperStoredCondition.Name;
            set => WrapperStoredCondition.Name = value;
        }

        [MetaMemberType(MemberTypes.Role)]
        public IUserOptions UserOptions =>
            Registry.Factory.Create(WrapperStoredCondition.UserOptions) as IUserOptions;

        public ICondition Condition
        {
            get => Registry.Factory.Create(WrapperStoredCondition.Condition) as ICondition;
            // Assigning null clears the wrapped condition, because the null-conditional passes
            // null through.
            set => WrapperStoredCondition.Condition = value?.WrapperCondition;
        }

        #endregion Property

        #region Fields

        /// <summary>
        /// These properties expose the same wrapped instance under different model interfaces.
        /// </summary>
        public Presentation WrapperAbleToHaveChangeableName => WrapperStoredCondition;

        public PresentationNac WrapperAbleToHaveName => WrapperStoredCondition;

        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperStoredCondition;

        #endregion Fields

        #region Method

        public void Delete() =>
            WrapperStoredCondition.Delete();

        #endregion Method

        #region Internal methods

        /// <summary>
        /// Returns false both when the wrapped object is null and when it is not alive, since a
        /// null nullable bool is not equal to true.
        /// </summary>
        public override bool WrapperIsAlive() =>
            WrapperStoredCondition?.IsAlive == true;

        /// <summary>
        /// The base class signs its derived values first, then the wrapped object signs its own.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperStoredCondition?.SignAllDerived();
        }

        #endregion Internal methods
    }
}
