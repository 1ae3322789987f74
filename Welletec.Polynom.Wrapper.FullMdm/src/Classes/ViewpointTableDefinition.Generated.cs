/*
 * Exposes a lower-level viewpoint table definition object through the API interfaces by forwarding
 * each member to it and turning the results into API objects with Registry.Factory. The
 * constructor stores the wrapped object, subscribes to it and builds the Identifier, so every
 * later member reads through WrapperViewpointTableDefinition. Most collection properties build
 * their wrapping member once and cache it in a field. Properties and GetProperties build a new one
 * on each call. Contract and qualifier arguments are unwrapped to their lower-level objects, with
 * null passed on as null. Realizing, derealizing, dynamic properties and formula evaluation go
 * through the registry's shared PropertyOwnerBehavior instead of calling the wrapped object
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Wrapper for <see cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition"/>. See the base type remarks. 
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class ViewpointTableDefinition : ApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointTableDefinition, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject
    {
        /// <summary>
        /// These fields stay null until the matching property is first read. After that they hold
        /// the built member, so repeated reads return the same Collection instead of a new one each
        /// time.
        /// </summary>
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract> _allContractsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract> _realizedContractsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope> _scopesMember;
        
        #region Construction
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public ViewpointTableDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition wrapperViewpointTableDefinition, Welletec.Polynom.Wrapper.FullMdm.Registries.IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry) {
            // The wrapped object must be stored first, because the subscription and the identifier
            // below both read it.
            this.WrapperViewpointTableDefinition = wrapperViewpointTableDefinition;
            // The main property subscriber listens to the wrapped object at High subscription
            // priority.
            this.MainPropertySubscriber.SubscribeTo(this.WrapperViewpointTableDefinition, new Welletec.Polynom.Common.Subscriptions.SubscriptionInfo(Welletec.Polynom.Common.Subscriptions.SubscriptionPriority.High));
            Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType type;
            // The type is found by parsing the literal class name, and the parse is
            // case-sensitive. If ObjectType has no member with exactly that name, TryParse returns
            // false and Identifier is not assigned here.
            if (System.Enum.TryParse("ViewpointTableDefinition", out type)) {
                this.Identifier = new ApiObjectIdentifier(type, WrapperViewpointTableDefinition.ObjectId);
            }
        }
        #endregion
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override ObjectStorageType WrapperStorageType {
            get {
                // The storage type is converted to the API's ObjectStorageType by the
                // ToObjectStorageType extension, not cast.
                return this.WrapperViewpointTableDefinition.StorageType.ToObjectStorageType();
            }
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override bool WrapperWriteAccess {
            get {
                return this.WrapperViewpointTableDefinition.WriteAccess;
            }
        }
        
        #region Operations
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public void Delete() {
            // The deletion is passed as a lambda, not called here, so it runs inside the logger's
            // LogDeleting call, which also gets the wrapped object being deleted.
            this.Registry.EventLoggersSource.ViewpointTableDefinitionLogger.LogDeleting(() => WrapperViewpointTableDefinition.Delete(), WrapperViewpointTableDefinition);
        }
        #endregion
        
        [MetaMemberType(MemberTypes.Role)]
        public IElementFactory ElementFactory {
            get {
                // Nothing is cached here: each read asks the factory for a wrapper. The as cast
                // yields null when the created object is not an IElementFactory.
                return this.Registry.Factory.Create(this.WrapperViewpointTableDefinition.ElementFactory) as IElementFactory;
            }
        }
        
        #region Interface-defined
        public Guid Id {
            get {
                return WrapperViewpointTableDefinition.Id;
            }
        }
        /// <summary>
        /// Set only by the constructor. The same object is also returned by
        /// WrapperDeleteableApiObject, WrapperPropertyValueOwner and WrapperPropertyOwner, so all
        /// three views share one target.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition WrapperViewpointTableDefinition {
            get;
        }
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject {
            get {
                return this.WrapperViewpointTableDefinition;
            }
        }
        public override bool WrapperIsAlive() {
            // A null wrapped object counts as not alive instead of throwing.
            return (this.WrapperViewpointTableDefinition?.IsAlive ?? false);
        }
        public override void WrapperSignAllDerived() {
            // The base work runs first. A null wrapped object then skips only the second step.
            base.WrapperSignAllDerived();
            this.WrapperViewpointTableDefinition?.SignAllDerived();
        }
        #region IPropertyValueOwner
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner {
            get {
                return this.WrapperViewpointTableDefinition;
            }
        }
        #endregion
        #region IPropertyOwner
        public IModelCollection<IContract> RealizedContracts {
            get {
                // On the first read, ?? finds the field null and builds the member from the
                // wrapped RealizedContracts under the name "RealizedContracts". The assignment
                // stores it, so every later read returns the cached member's Collection.
                return (_realizedContractsMember ?? (_realizedContractsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract>(this.WrapperViewpointTableDefinition.RealizedContracts, this, "RealizedContracts"))).Collection;
            }
        }
        public IModelCollection<IContract> AllContracts {
            get {
                // Same lazy build-and-cache pattern as RealizedContracts, backed by
                // _allContractsMember.
                return (_allContractsMember ?? (_allContractsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract>(this.WrapperViewpointTableDefinition.AllContracts, this, "AllContracts"))).Collection;
            }
        }
        public IModelCollection<IConcept> InheritedConcepts {
            get {
                // Same lazy pattern, backed by _inheritedConceptsMember.
                return (_inheritedConceptsMember ?? (_inheritedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept>(this.WrapperViewpointTableDefinition.InheritedConcepts, this, "InheritedConcepts"))).Collection;
            }
        }
        public IModelCollection<IConcept> AutoAppointedConcepts {
            get {
                // Same lazy pattern, backed by _autoAppointedConceptsMember.
                return (_autoAppointedConceptsMember ?? (_autoAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept>(this.WrapperViewpointTableDefinition.AutoAppointedConcepts, this, "AutoAppointedConcepts"))).Collection;
            }
        }
        public IModelCollection<IProperty> Properties {
            get {
                // Unlike the other collections, this one is not cached and is built through
                // Registry.CreateCollectionWrappingMember rather than Registry.Factory. Each read
                // creates a new member over the wrapped Properties.
                return Registry.CreateCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty>(WrapperViewpointTableDefinition.Properties, this, "Properties").Collection;
            }
        }
        public IModelCollection<IPropertyOwnerScope> Scopes {
            get {
                // Same lazy pattern; the wrapped IOwnerScope items are exposed as
                // IPropertyOwnerScope.
                return (_scopesMember ?? (_scopesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope>(this.WrapperViewpointTableDefinition.Scopes, this, "Scopes"))).Collection;
            }
        }
        public IImagePropertyValue TileImage {
            get {
                // When the wrapped TileImage is null, ?. passes null to Create instead of
                // throwing. The as cast gives null for any result that is not an
                // IImagePropertyValue.
                return Registry.Factory.Create(this.WrapperViewpointTableDefinition.TileImage?.Value) as Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue;
            }
        }
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner {
            get {
                return this.WrapperViewpointTableDefinition;
            }
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IContractRealization RealizeContract(IContract contract) {
            // The API-level contract is passed as is, not unwrapped, and PropertyOwnerBehavior
            // returns a lower-level realization that the factory then wraps.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization wrapperContractRealization = Registry.PropertyOwnerBehavior.RealizeContract(this.WrapperViewpointTableDefinition, contract);
            return this.Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool DerealizeContract(IContract contract) {
            // Derealizing also goes through PropertyOwnerBehavior with the API-level contract, as
            // RealizeContract does.
            return Registry.PropertyOwnerBehavior.DerealizeContract(this.WrapperViewpointTableDefinition, contract);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool CanRealizeContract(IContract contract) {
            // Unlike RealizeContract, this check goes straight to the wrapped object with the
            // unwrapped contract. A null contract is passed on as null.
            return this.WrapperViewpointTableDefinition.CanRealizeContract((contract == null) ? null : contract.WrapperContract);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool CanDerealizeContract(IContract contract) {
            // Same unwrapping as CanRealizeContract; a null contract is passed on as null.
            return this.WrapperViewpointTableDefinition.CanDerealizeContract((contract == null) ? null : contract.WrapperContract);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool Realizes(IContract contract) {
            // Asks the wrapped object directly, with the contract unwrapped or null.
            return this.WrapperViewpointTableDefinition.Realizes((contract == null) ? null : contract.WrapperContract);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IModelCollection<IProperty> GetProperties(Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyCollectionOptions options = PropertyCollectionOptions.Default) {
            // The API options value is converted with FromPropertyCollectionOptions before the
            // wrapped object builds its list.
            System.Collections.Generic.List<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty> list = this.WrapperViewpointTableDefinition.GetProperties(options.FromPropertyCollectionOptions());
            // A new collection is built on every call and not cached in any field, unlike the
            // properties above.
            ModelCollection<IProperty> collection = new ModelCollection<IProperty>(this.SubscriptionsManager);
            // Each item is wrapped by the factory and hard-cast. A non-null result that is not an
            // IProperty throws InvalidCastException instead of becoming null.
            collection.Assign(list.Select(item => (IProperty)Registry.Factory.Create(item)));
            return collection;
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyCollectionOptions options = PropertyCollectionOptions.Default) {
            // contextGroup is not used, so this overload returns what GetProperties(options)
            // returns for the same options.
            return GetProperties(options);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition) {
            // The proxy holds the definition's default value, so a new own property starts with
            // that default.
            Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyValueProxy proxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // The definition is cast to the concrete PropertyDefinition, so any other
            // IPropertyDefinition implementation throws InvalidCastException. A null
            // DefaultMeasureUnit gives a null unit.
            Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            // Receives the out unit from AssignPropertyValue; nothing reads it after the call.
            Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit valueMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(this.WrapperViewpointTableDefinition, propertyDefinition.WrapperPropertyDefinition, proxy, defaultMeasureUnit, out valueMeasureUnit);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public void CreateOwnProperties(System.Collections.Generic.IEnumerable<IPropertyDefinition> propertyDefinitions) {
            // Definitions are created one at a time in enumeration order. If one throws, those
            // before it are already created. A null sequence makes foreach throw
            // NullReferenceException.
            foreach (IPropertyDefinition propertyDefinitin in propertyDefinitions) {
                CreateOwnProperty(propertyDefinitin);
            }
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition) {
            // Same cast to PropertyDefinition as in CreateOwnProperty. The result comes from the
            // definition's own DeleteOwnProperty on the wrapped object.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(this.WrapperViewpointTableDefinition);
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource) {
            // The contract property source is handed unchanged to PropertyOwnerBehavior together
            // with the wrapped owner.
            Registry.PropertyOwnerBehavior.AddDynamicProperty(this.WrapperViewpointTableDefinition, contractPropertySource);
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data) {
            // The work is done by the definition, which receives this wrapper as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IPropertyValue GetPropertyValue(string propDefCode) {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue wrapperPropertyValue = this.WrapperViewpointTableDefinition.GetPropertyValue(propDefCode);
            // The as cast returns null when the factory's result is not an IPropertyValue.
            return Registry.Factory.Create(wrapperPropertyValue) as IPropertyValue;
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false) {
            // The contract is unwrapped or passed as null, and ignoreEvents is passed through
            // unchanged.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty wrapperProperty = this.WrapperViewpointTableDefinition.GetProperty(propDefCode, (contract == null) ? null : contract.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false) {
            // The qualifier is unwrapped to its lower-level object; a null qualifier is passed on
            // as null.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty wrapperProperty = this.WrapperViewpointTableDefinition.GetProperty((propertyQualifier == null) ? null : propertyQualifier.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public IContractRealization GetContractRealization(IContract contract) {
            // Same unwrapping as the other contract methods; the as cast gives null for a
            // non-matching result.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization wrapperContractRealization = this.WrapperViewpointTableDefinition.GetContractRealization((contract == null) ? null : contract.WrapperContract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public Welletec.Polynom.Wrapper.FullMdm.Enums.Protection GetProtection() {
            // The explicit enum cast maps by numeric value, not by name, so the two Protection
            // enums must keep matching values.
            return (Welletec.Polynom.Wrapper.FullMdm.Enums.Protection)this.WrapperViewpointTableDefinition.GetProtection();
        }
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public void Evaluate() {
            // Runs through PropertyOwnerBehavior with WrapperPropertyOwner, which is the wrapped
            // object itself, and passes null and false as the remaining arguments.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }
        
        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData) {
            // Like AssignPropertyValue, the check is done by the definition, with this wrapper
            // passed as the owner.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }
        #endregion
#endregion
    }
}
