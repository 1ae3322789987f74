/*
 * Adapts a search-layer compatibility condition that is bound to one element, adding a settable
 * Element role on top of CompatibilityCondition. Construction runs the base constructor first. It
 * then stores the narrower wrapped object, subscribes it and replaces the identifier with one of
 * type CompatibilityConditionForElement. Element reads go through Registry.Factory.Create, and
 * writes unwrap the FullMdm element back to its WrapperElement. As a result, the wrapped object is
 * the only place the element is stored.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ICompatibilityConditionForElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForElement;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// A class that represents compatibility condition on element that can be applied to query.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class CompatibilityConditionForElement : CompatibilityCondition,
        ICompatibilityConditionForElement
    {
		
        /// <summary>
        /// The base constructor receives the same wrapped object, subscribes it and sets a
        /// CompatibilityCondition identifier before this body runs.
        /// </summary>
        public CompatibilityConditionForElement(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement wrapperCompatibilityConditionForElement, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperCompatibilityConditionForElement, registry, subscriptionsManager, objectIdMapper)
        {
			// Must come before the subscription and identifier steps below, which read it.
			WrapperCompatibilityConditionForElement = wrapperCompatibilityConditionForElement;
			
            // Hands the same object to SubscribeTo a second time, after the base constructor has
            // already done so with its own typed view.
            MainPropertySubscriber.SubscribeTo(WrapperCompatibilityConditionForElement, new SubscriptionInfo(SubscriptionPriority.High));
            
            // When parsing succeeds, this overwrites the identifier set by the base constructor.
            // When it fails, the base identifier of type CompatibilityCondition remains.
            if (Enum.TryParse("CompatibilityConditionForElement", out ObjectType type))
            {
                // Keeps the base constructor's ObjectId and changes only the type.
                Identifier = new ApiObjectIdentifier(type, WrapperCompatibilityConditionForElement.ObjectId);
            }
        }
        
        /// <summary>
        /// Object storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperCompatibilityConditionForElement.StorageType);

        /// <summary>
        /// Write access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperCompatibilityConditionForElement.WriteAccess;
		/// <summary>
		/// Element.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public IElement Element
		{
		    // A new lookup runs through the factory on every read. The as cast yields null when
		    // the factory's result is not an IElement.
		    get { return Registry.Factory.Create(WrapperCompatibilityConditionForElement.Element) as IElement; }
		    // Setting null clears the wrapped element. Any other value is unwrapped through its
		    // WrapperElement, so the wrapped condition stores only the wrapper-level element.
		    set { WrapperCompatibilityConditionForElement.Element = value?.WrapperElement; }
		}

		/// <summary>
		/// Wrapper object.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForElement WrapperCompatibilityConditionForElement { get; }
		
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityCondition WrapperCompatibilityCondition => WrapperCompatibilityConditionForElement;
        
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition WrapperCondition => WrapperCompatibilityConditionForElement;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCompatibilityConditionForElement;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCompatibilityConditionForElement;
        
        /// <inheritdoc cref="IAbleToHaveId"/>
        /// <inheritdoc cref="IAbleToDie"/>
        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped object is null, for example if called during base
            // construction.
            return WrapperCompatibilityConditionForElement?.IsAlive ?? false;
        }

        /// <inheritdoc cref="IModelObject"/>
        public override void WrapperSignAllDerived()
        {
            // Runs the CompatibilityCondition signing first, which in turn signs its own view of
            // the same object.
            base.WrapperSignAllDerived();
            // Then signs through this class's narrower view. The same underlying object therefore
            // receives SignAllDerived more than once.
            WrapperCompatibilityConditionForElement?.SignAllDerived();
        }
    }
}
