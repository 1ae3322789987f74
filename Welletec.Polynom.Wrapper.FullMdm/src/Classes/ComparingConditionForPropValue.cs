/*
 * Adapts a search-layer comparing condition that holds a property value into the FullMdm model.
 * The wrapped object is kept in WrapperComparingConditionForPropValue and is also exposed under
 * several base interface types. The constructor stores the wrapped object, subscribes it and
 * assigns an identifier. Member reads go back to the wrapped object each time and pass any model
 * object they return through Registry.Factory.Create to get the matching FullMdm object. Assigning
 * a property value goes through the property definition obtained from that same wrapped object.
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
using IComparingConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionForPropValue;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// A class that represents condition that compares property value with specified constant value.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ComparingConditionForPropValue : ComparingCondition,
        IComparingConditionForPropValue
    {
		
        /// <summary>
        /// The base constructor runs first and receives the same object.
        /// WrapperComparingConditionForPropValue is still null while it runs, so any override
        /// called from there sees a null wrapped object.
        /// </summary>
        public ComparingConditionForPropValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue wrapperComparingConditionForPropValue, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperComparingConditionForPropValue, registry, subscriptionsManager, objectIdMapper)
        {
			// Must be assigned before the next two steps, because both read the wrapped object
			// through this property.
			WrapperComparingConditionForPropValue = wrapperComparingConditionForPropValue;
			
            // Registers the wrapped object with MainPropertySubscriber at high priority, once the
            // object is reachable through the property above.
            MainPropertySubscriber.SubscribeTo(WrapperComparingConditionForPropValue, new SubscriptionInfo(SubscriptionPriority.High));
            
            // Enum.TryParse matches the literal against ObjectType member names, case-sensitively.
            // If no member matches, Identifier keeps whatever value it already had, for example
            // one set during base construction.
            if (Enum.TryParse("ComparingConditionForPropValue", out ObjectType type))
            {
                // Pairs the parsed type with the wrapped object's ObjectId, so the identifier
                // names this most derived type.
                Identifier = new ApiObjectIdentifier(type, WrapperComparingConditionForPropValue.ObjectId);
            }
        }
        
        /// <summary>
        /// Object storage type.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperComparingConditionForPropValue.StorageType);

        /// <summary>
        /// Write access.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperComparingConditionForPropValue.WriteAccess;
		/// <summary>
		/// Assigns property value to the object.
		/// </summary>
		/// <param name="data">Informatin about property value.</param>
		public IPropertyValue AssignPropertyValue(IPropertyValueData data)
		{
		    // Delegates to the property definition with this object as owner and null as the
		    // second argument.
		    return GetPropertyDefinition().AssignPropertyValue(this, null, data);
		}

		/// <summary>
		/// Property value.
		/// </summary>
		[MetaMemberType(MemberTypes.DerivedAttribute)]
		public IPropertyValue PropertyValue => Registry.Factory.Create(WrapperComparingConditionForPropValue.PropertyValue) as IPropertyValue;

		/// <summary>
		/// Wrapper object.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingConditionForPropValue WrapperComparingConditionForPropValue { get; }
		
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IComparingCondition WrapperComparingCondition => WrapperComparingConditionForPropValue;
        
         /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => (Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName)WrapperComparingConditionForPropValue;
        
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner WrapperSinglePropertyValueOwner => WrapperComparingConditionForPropValue;
        
        /// <summary>
        /// Wrrapped object.
        /// </summary>
        public new Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperComparingConditionForPropValue;
        
        ///<inheritdoc cref="ISinglePropertyValueOwner"/>
        public IPropertyDefinition GetPropertyDefinition()
        {
			// Reads the definition from the wrapped object on every call. Nothing is cached here,
			// so a changed definition is seen on the next call.
			var wrapperPropertyDefinition = WrapperComparingConditionForPropValue.GetPropertyDefinition();
			// If the factory's result is not an IPropertyDefinition, the as cast yields null, and
			// AssignPropertyValue then fails with a NullReferenceException when it calls through
			// that null.
			return Registry.Factory.Create(wrapperPropertyDefinition) as IPropertyDefinition;
		}
		        
        /// <inheritdoc cref="IAbleToHaveId"/>
        /// <inheritdoc cref="IAbleToDie"/>
        public override bool WrapperIsAlive()
        {
            // Returns false when the wrapped object is null instead of throwing. This includes a
            // call made during base construction, before the property is assigned.
            return WrapperComparingConditionForPropValue?.IsAlive ?? false;
        }

        /// <inheritdoc cref="IModelObject"/>
        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived members first.
            base.WrapperSignAllDerived();
            // Then the wrapped object signs its own derived members. A null wrapped object is
            // skipped silently.
            WrapperComparingConditionForPropValue?.SignAllDerived();
        }
    }
}
