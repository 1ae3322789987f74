/*
 * Provides the shared part of compatibility conditions as an abstract adapter over the
 * search-layer compatibility condition. The constructor stores the wrapped object, subscribes it
 * and sets an identifier of type CompatibilityCondition. Derived constructors run afterwards and
 * can replace that identifier with their own type. LinkDefinitionEnd is re-created through
 * Registry.Factory on every read. ComparingConditions builds its collection wrapper once and then
 * reuses it.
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
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ICompatibilityCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityCondition;
using IComparingCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingCondition;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// An abstract base class that represents condition on element that can be applied to query.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class CompatibilityCondition : Condition,
        ICompatibilityCondition
    {
		/// <summary>
		/// Created on the first read of ComparingConditions through the ??= operator and kept
		/// afterwards. Every later read returns the Collection of this same member.
		/// </summary>
		private ICollectionWrappingMember<IComparingCondition> _comparingConditionsMember;
		
        /// <summary>
        /// Derived classes pass their narrower view of the same wrapped object up to here, so every
        /// level works on one underlying condition.
        /// </summary>
        public CompatibilityCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityCondition wrapperCompatibilityCondition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperCompatibilityCondition, registry, subscriptionsManager, objectIdMapper)
        {
			// Assigned before subscribing and before building the identifier, because both read
			// it.
			WrapperCompatibilityCondition = wrapperCompatibilityCondition;
			
            // The derived constructors shown here pass the same object to SubscribeTo again after
            // this constructor returns, each with high priority.
            MainPropertySubscriber.SubscribeTo(WrapperCompatibilityCondition, new SubscriptionInfo(SubscriptionPriority.High));
            
            // The identifier set here is replaced whenever a derived constructor's TryParse
            // succeeds. For a CompatibilityConditionForElement, this line sets type
            // CompatibilityCondition, and the derived constructor then overwrites it with type
            // CompatibilityConditionForElement.
            if (Enum.TryParse("CompatibilityCondition", out ObjectType type))
            {
                // Uses the wrapped object's ObjectId, which stays the same when a derived
                // constructor rebuilds the identifier from that same object.
                Identifier = new ApiObjectIdentifier(type, WrapperCompatibilityCondition.ObjectId);
            }
        }
        
        /// <summary>
        /// Object storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperCompatibilityCondition.StorageType);

        /// <summary>
        /// Write access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperCompatibilityCondition.WriteAccess;
		/// <summary>
		/// Link definition end.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public ILinkDefinitionEnd LinkDefinitionEnd => Registry.Factory.Create(WrapperCompatibilityCondition.LinkDefinitionEnd) as ILinkDefinitionEnd;
		
		/// <summary>
		/// Comparing conditions.
		/// </summary>
		public IModelCollection<IComparingCondition> ComparingConditions => (_comparingConditionsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingCondition, IComparingCondition>(WrapperCompatibilityCondition.ComparingConditions, this, "ComparingConditions")).Collection;

		/// <summary>
		/// Wrapper object.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityCondition WrapperCompatibilityCondition { get; }
		
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition WrapperCondition => WrapperCompatibilityCondition;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCompatibilityCondition;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCompatibilityCondition;
        
        /// <inheritdoc cref="IAbleToHaveId"/>
        /// <inheritdoc cref="IAbleToDie"/>
        public override bool WrapperIsAlive()
        {
            // Returns false for a null wrapped object, which includes a call made before this
            // constructor has assigned it.
            return WrapperCompatibilityCondition?.IsAlive ?? false;
        }

        /// <inheritdoc cref="IModelObject"/>
        public override void WrapperSignAllDerived()
        {
            // The base class signs first.
            base.WrapperSignAllDerived();
            // Then the wrapped compatibility condition signs its derived members. Derived
            // overrides call this method before signing their own narrower view.
            WrapperCompatibilityCondition?.SignAllDerived();
        }
    }
}
