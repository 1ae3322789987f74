/*
 * Wraps a common-model string attribute as an API object that exposes its read-only Value and its
 * deletion. Construction follows the same order as other wrappers: store the wrapped instance,
 * subscribe to all of its properties at post-API priority, then form the identifier from the
 * parsed type and ObjectId. Deletion depends on the owner. If the owner is a standard-references
 * element, the delete runs through the element event logger; otherwise it is done directly.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using Presentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes;
using StandardReferences = Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class StringAttribute : ApiObject, IStringAttribute
    {
        public StringAttribute(
            Presentation::IStringAttribute wrapperStringAttribute,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperStringAttribute = wrapperStringAttribute;

            MainPropertySubscriber.SubscribeTo(
                WrapperStringAttribute,
                new SubscriptionInfo(
                    SubscriptionPriority.PostApi),
                    SubscriptionMode.AllProperties);

            // Identifier stays unassigned here if the literal does not parse to an ObjectType
            // member.
            if (Enum.TryParse("StringAttribute", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperStringAttribute.ObjectId);
            }
        }

        #region Derived

        public override ObjectStorageType WrapperStorageType =>
            EnumConverter.ToObjectStorageType(WrapperStringAttribute.StorageType);

        public override bool WrapperWriteAccess =>
            WrapperStringAttribute.WriteAccess;

        public Presentation::IStringAttribute WrapperStringAttribute { get; }

        #endregion Derived

        #region Method

        /// <summary>
        /// A null owner also fails the 'is not' pattern, so an attribute with no owner, or with an
        /// owner that is not an element, is deleted directly.
        /// </summary>
        public void Delete()
        {
            if (WrapperStringAttribute.StringAttributeOwner is not StandardReferences::IElement element)
            {
                WrapperStringAttribute.Delete();
                return;
            }

            // The deletion is passed to the logger as a delegate together with the owning element
            // and the attribute. In this branch it therefore runs only when the logger invokes it.
            Registry.EventLoggersSource.ElementLogger.LogRemovingExtraLocation(
                () => WrapperStringAttribute.Delete(),
                element,
                WrapperStringAttribute);
        }

        #endregion Method

        #region Property

        [MetaMemberType(MemberTypes.Attribute)]
        public string Value => WrapperStringAttribute.Value;

        #endregion Property

        #region Fields

        /// <summary>
        /// The explicit cast throws InvalidCastException if the wrapped attribute does not
        /// implement IDeleteable.
        /// </summary>
        public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => (Common.Extensions.Model.IDeleteable)WrapperStringAttribute;

        #endregion Fields

        #region Internal methods

        /// <summary>
        /// A null wrapped attribute or a null IsAlive both yield false.
        /// </summary>
        public override bool
            WrapperIsAlive() =>
            WrapperStringAttribute?.IsAlive == true;

        /// <summary>
        /// The base class signs its derived values before the wrapped attribute does.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperStringAttribute?.SignAllDerived();
        }

        #endregion Internal methods
    }
}
