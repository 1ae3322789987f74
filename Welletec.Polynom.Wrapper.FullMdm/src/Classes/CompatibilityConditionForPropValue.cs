/*
 * Adapts a search-layer compatibility condition whose comparing conditions compare property
 * values. It narrows the inherited ComparingConditions to IComparingConditionForPropValue items.
 * The constructor runs the base constructor, then stores the narrower wrapped object, subscribes
 * it and replaces the identifier with type CompatibilityConditionForPropValue. The same wrapped
 * object is also exposed as single and general property value owner views. Like the base class,
 * each read of ComparingConditions returns the Collection of a lazily created, cached collection
 * member.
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
using ICompatibilityConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForPropValue;
using IComparingConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionForPropValue;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// A class that represents compatibility condition that compares property value with specified constant value.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class CompatibilityConditionForPropValue : CompatibilityCondition,
        ICompatibilityConditionForPropValue
    {
		/// <summary>
		/// This cache is separate from the base class's field of the same name and holds a member
		/// typed for IComparingConditionForPropValue. The base property is not virtual, so reading
		/// ComparingConditions through a CompatibilityCondition reference uses the base field and
		/// its own member. The two members can exist side by side, each built from the wrapped
		/// ComparingConditions as seen through its own interface type.
		/// </summary>
		private ICollectionWrappingMember<IComparingConditionForPropValue> _comparingConditionsMember;
		
        /// <summary>
        /// By the time this body runs, the base constructor has already subscribed the same object
        /// and set an identifier of type CompatibilityCondition.
        /// </summary>
        public CompatibilityConditionForPropValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue wrapperCompatibilityConditionForPropValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperCompatibilityConditionForPropValue, registry, subscriptionsManager, objectIdMapper)
        {
			// Assigned first because the subscription and the identifier below both read it.
			WrapperCompatibilityConditionForPropValue = wrapperCompatibilityConditionForPropValue;
			
            // Subscribes the same underlying object again, this time through its narrower
            // interface, with high priority.
            MainPropertySubscriber.SubscribeTo(WrapperCompatibilityConditionForPropValue, new SubscriptionInfo(SubscriptionPriority.High));
            
            // When this parse succeeds, the identifier from the base constructor is overwritten.
            // When it fails, the CompatibilityCondition identifier stays.
            if (Enum.TryParse("CompatibilityConditionForPropValue", out ObjectType type))
            {
                // Uses the same ObjectId as the base identifier, so only the type part changes.
                Identifier = new ApiObjectIdentifier(type, WrapperCompatibilityConditionForPropValue.ObjectId);
            }
        }
        
        /// <summary>
        /// Object storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperCompatibilityConditionForPropValue.StorageType);

        /// <summary>
        /// Write access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperCompatibilityConditionForPropValue.WriteAccess;
		
		/// <summary>
		/// Comparing conditions.
		/// </summary>
		public IModelCollection<IComparingConditionForPropValue> ComparingConditions => (_comparingConditionsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue, IComparingConditionForPropValue>(WrapperCompatibilityConditionForPropValue.ComparingConditions, this, "ComparingConditions")).Collection;

		/// <summary>
		/// Wrapper object.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityConditionForPropValue WrapperCompatibilityConditionForPropValue { get; }
		
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICompatibilityCondition WrapperCompatibilityCondition => WrapperCompatibilityConditionForPropValue;
        
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition WrapperCondition => WrapperCompatibilityConditionForPropValue;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperCompatibilityConditionForPropValue;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperCompatibilityConditionForPropValue;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperCompatibilityConditionForPropValue;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperCompatibilityConditionForPropValue;
        
        /// <inheritdoc cref="IAbleToHaveId"/>
        /// <inheritdoc cref="IAbleToDie"/>
        public override bool WrapperIsAlive()
        {
            // Returns false for a null wrapped object instead of throwing.
            return WrapperCompatibilityConditionForPropValue?.IsAlive ?? false;
        }

        /// <inheritdoc cref="IModelObject"/>
        public override void WrapperSignAllDerived()
        {
            // Base signing runs first and signs the wrapped object through its
            // CompatibilityCondition view.
            base.WrapperSignAllDerived();
            // The same object is then signed again through this class's view. A null reference
            // skips this step.
            WrapperCompatibilityConditionForPropValue?.SignAllDerived();
        }
    }
}
