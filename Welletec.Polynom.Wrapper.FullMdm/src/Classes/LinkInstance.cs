/*
 * Presents a core link instance as an API object that owns properties, realizes contracts and
 * connects a source and a destination linkable item. Most members cast the wrapped core object to
 * its property-owner interface, call the matching core member and pass the result through
 * Registry.Factory.Create. The factory result is cast with `as`, so these members return null when
 * the factory output is not the expected API type. Contract realization, derealization, dynamic
 * properties and formula evaluation go through Registry.PropertyOwnerBehavior instead. Collection
 * properties keep their wrapping members in soft-reference fields that are filled on first use.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Enumerable = System.Linq.Enumerable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <inheritdoc cref="ILinkInstance"/>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class LinkInstance : ApiObject, ILinkInstance
    {
        /// <summary>
        /// Each of these six fields backs one collection property and is passed by ref to an ensure
        /// call on the registry or its factory. That call is handed the field so it can create the
        /// wrapping member or reuse the one already stored there.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

        #region ctor

        /// <inheritdoc/>
        public LinkInstance(Wrapper.Properties.Extensions.Model.Links.ILinkInstance wrapperLinkInstance, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // The core object must be stored first, because both the subscription and the
            // identifier below read WrapperLinkInstance.
            WrapperLinkInstance = wrapperLinkInstance;

            ((ISubscriber)MainPropertySubscriber).SubscribeTo(WrapperLinkInstance, new SubscriptionInfo(SubscriptionPriority.Low));
            // The object type is found by parsing the class name against ObjectType. If that enum
            // has no member with this name, TryParse returns false and this constructor leaves
            // Identifier unset.
            if (Enum.TryParse(nameof(LinkInstance), out ObjectType entityType))
            {
                // ObjectId is read through IIdentificable, so the core link instance must
                // implement that interface or this cast throws InvalidCastException.
                Identifier = new ApiObjectIdentifier(entityType, ((IIdentificable)WrapperLinkInstance).ObjectId);
            }
        }
        #endregion ctor

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => ((Wrapper.Common.Extensions.Model.IStoreable)WrapperLinkInstance).StorageType.ToObjectStorageType();

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => WrapperLinkInstance.WriteAccess;

        /// <inheritdoc/>
        public IModelCollection<IProperty> GetProperties(IBaseGroup? contextGroup,
            PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Hands the call to the options-only overload below, which builds a new collection on
            // every call.
            return GetProperties(options);
        }
        /// <inheritdoc/>
        public Protection GetProtection()
        {
            // The core protection value reaches the API Protection type through a plain numeric
            // cast, so it is the underlying values that carry across.
            return (Protection)((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetProtection();
        }
        /// <inheritdoc/>
        public IImagePropertyValue? TileImage => Registry.Factory.Create(((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).TileImage?.Value) as IImagePropertyValue;

        /// <inheritdoc/>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // A default value proxy is built from the core definition, and the definition's
            // default measure unit is taken if it has one, or null otherwise. Both are passed to
            // PropertyDefinition.AssignPropertyValue against the core link instance. The
            // definition must be the concrete PropertyDefinition class or the casts throw.
            var propertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var defaultMeasure = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperLinkInstance, propertyDefinition.WrapperPropertyDefinition, propertyValueProxy, defaultMeasure, out _);
        }

        /// <inheritdoc/>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Properties are created one at a time in enumeration order. If one creation throws,
            // the loop stops and the properties created before it stay created.
            foreach (var propertyDefinition in propertyDefinitions)
            {
                this.CreateOwnProperty(propertyDefinition);
            }
        }

        /// <inheritdoc/>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The definition performs the removal against the core link instance and reports the
            // outcome as a bool. It needs the concrete PropertyDefinition type for this cast.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperLinkInstance);
        }

        /// <inheritdoc/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract? contract,
            IPropertyValueData data)
        {
            // The definition does the assignment, receiving this API wrapper rather than the core
            // object as the owner. The contract may be null.
            return definition.AssignPropertyValue(this, contract, data);
        }

        /// <inheritdoc/>
        public void Evaluate()
        {
            // WrapperPropertyOwner returns the same core link instance, so formulas are evaluated
            // on the wrapped object.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        /// <inheritdoc/>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract? contract,
            IPropertyValueData valueData)
        {
            // The uniqueness check is delegated to the definition, with this wrapper passed as the
            // owner, following the same pattern as AssignPropertyValue.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <inheritdoc/>
        public IContractRealization? RealizeContract(IContract contract)
        {
            // The behavior receives the API contract itself, not its core contract. The core
            // realization it returns is then wrapped by the factory.
            var wrapperContractRealization  = Registry.PropertyOwnerBehavior.RealizeContract(WrapperLinkInstance, contract);
            // The result is null if the factory output is not an IContractRealization.
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <inheritdoc/>
        public bool DerealizeContract(IContract contract)
        {
            // The bool result comes directly from the shared property-owner behavior in the
            // registry.
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperLinkInstance, contract);
        }

        /// <inheritdoc/>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            // Adds the property through the registry behavior against the core link instance.
            // Nothing is returned.
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperLinkInstance, contractPropertySource);
        }

        /// <inheritdoc cref="ILinkInstance.SourceLinkableItem"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkable? SourceLinkableItem => Registry.Factory.Create(WrapperLinkInstance.SourceLinkableItem) as ILinkable;

        /// <inheritdoc cref="ILinkInstance.DestinationLinkableItem"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILinkable? DestinationLinkableItem => Registry.Factory.Create(WrapperLinkInstance.DestinationLinkableItem) as ILinkable;

        /// <inheritdoc cref="ILinkInstance.SourceLink"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILink SourceLink => Registry.Factory.Create(WrapperLinkInstance.SourceLink) as ILink;

        /// <inheritdoc cref="ILinkInstance.DestinationLink"/>
        [MetaMemberType(MemberTypes.Role)]
        public ILink DestinationLink => Registry.Factory.Create(WrapperLinkInstance.DestinationLink) as ILink;

        /// <inheritdoc />
        public IModelCollection<IContract> RealizedContracts => ((IBaseCollectionWrappingMember<IContract>)Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).RealizedContracts, this, nameof(RealizedContracts))).Collection;

        /// <inheritdoc />
        public IModelCollection<IContract> AllContracts => ((IBaseCollectionWrappingMember<IContract>)Registry.Factory.EnsureCollectionMember(ref _allContractsMember, ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).AllContracts, this, nameof(AllContracts))).Collection;

        /// <inheritdoc />
        public IModelCollection<IConcept> InheritedConcepts => ((IBaseCollectionWrappingMember<IConcept>)Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).InheritedConcepts, this, nameof(InheritedConcepts))).Collection;

        /// <inheritdoc />
        public IModelCollection<IConcept> AutoAppointedConcepts => ((IBaseCollectionWrappingMember<IConcept>)Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).AutoAppointedConcepts, this, nameof(AutoAppointedConcepts))).Collection;

        /// <inheritdoc />
        public IModelCollection<IProperty> Properties => ((IBaseCollectionWrappingMember<IProperty>)Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).Properties, this, nameof(Properties))).Collection;

        /// <inheritdoc />
        public IModelCollection<IPropertyOwnerScope> Scopes => ((IBaseCollectionWrappingMember<IPropertyOwnerScope>)Registry.Factory.EnsureCollectionMember(ref _scopesMember, ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).Scopes, this, nameof(Scopes))).Collection;

        /// <inheritdoc />
        public Guid Id => WrapperLinkInstance.Id;

        /// <inheritdoc cref="IApiObject.WrapperStorableObject"/>
        public Wrapper.Properties.Extensions.Model.Links.ILinkInstance WrapperLinkInstance { get; }

        /// <inheritdoc />
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperLinkInstance;
        /// <inheritdoc />
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperLinkInstance;
        /// <inheritdoc />
        public IDeleteable WrapperDeleteableApiObject => WrapperLinkInstance;
        /// <inheritdoc />
        public void Delete()
        {
            // Deletion is forwarded straight to the core object. No state of this wrapper is
            // changed here.
            WrapperLinkInstance.Delete();
        }
        /// <inheritdoc />
        public bool CanRealizeContract(IContract? contract)
        {
            // A null contract reaches the core owner as null through the ?. operator. How null is
            // treated is decided by the core owner.
            return ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).CanRealizeContract(contract?.WrapperContract);
        }
        /// <inheritdoc />
        public bool CanDerealizeContract(IContract? contract)
        {
            // Uses the same null passing as CanRealizeContract. The answer comes entirely from the
            // core owner.
            return ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).CanDerealizeContract(contract?.WrapperContract);
        }
        /// <inheritdoc />
        public bool Realizes(IContract? contract)
        {
            // A null contract is forwarded as null. The core owner decides whether it counts as
            // realized.
            return ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).Realizes(contract?.WrapperContract);
        }
        /// <inheritdoc />
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // The options are converted to the core option type and the core property list is
            // read. Every call builds a new snapshot collection that no field caches, unlike the
            // Properties member.
            var propertyList = ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetProperties(options.FromPropertyCollectionOptions());
            // The new collection is tied to this object's subscription manager.
            var propertyCollection = new ModelCollection<IProperty>(this.SubscriptionsManager);
            // The hard (IProperty) cast means that a factory result of another type throws
            // InvalidCastException rather than being skipped.
            propertyCollection.Assign(Enumerable.Select(propertyList, item => (IProperty)Registry.Factory.Create(item)));
            return propertyCollection;
        }
        /// <inheritdoc />
        public IPropertyValue? GetPropertyValue(string propDefCode)
        {
            // The property value is looked up by definition code on the core owner. The result is
            // null if the wrapped value is not an IPropertyValue.
            var ownerPropertyValue = ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetPropertyValue(propDefCode);
            return Registry.Factory.Create(ownerPropertyValue) as IPropertyValue;
        }
        /// <inheritdoc />
        public IProperty? GetProperty(string propDefCode, IContract? contract = null, bool ignoreEvents = false)
        {
            // The contract is optional and is unwrapped to its core contract, with null passed as
            // null. The ignoreEvents flag is forwarded unchanged.
            var ownerProperty = ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(ownerProperty) as IProperty;
        }
        /// <inheritdoc />
        public IProperty? GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier is passed on as a null core qualifier through the ?. operator,
            // rather than throwing here.
            var wrapperProperty = ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }
        /// <inheritdoc />
        public IContractRealization? GetContractRealization(IContract contract)
        {
            // The contract parameter is declared non-null, but the ?. operator would still pass a
            // null on to the core owner as null.
            var wrapperContractRealization = ((Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperLinkInstance).GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }
        /// <inheritdoc />
        public override bool WrapperIsAlive() => (WrapperLinkInstance as IAbleToDie)?.IsAlive ?? false;
        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived objects first. The core object is then signed as
            // well, but only if it is an IModelObject; otherwise nothing more happens.
            base.WrapperSignAllDerived();
            (WrapperLinkInstance as IModelObject)?.SignAllDerived();
        }
    }
}
