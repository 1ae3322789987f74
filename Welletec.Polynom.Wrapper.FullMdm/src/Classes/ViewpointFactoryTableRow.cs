/*
 * Adapts an underlying viewpoint factory table row from the wrapper properties model to the
 * IViewpointFactoryTableRow API. Nearly every member forwards to the wrapped row held in
 * WrapperViewpointFactoryTableRow or to Registry helpers, then turns the returned wrapper object
 * back into an API object through Registry.Factory.Create. Most of those results are cast with
 * `as`, so an unexpected type comes back as null rather than throwing. The constructor must run
 * first: it stores the wrapped row, subscribes to it and builds the identifier. Collection-valued
 * members are cached per instance in SoftReference fields that are handed by ref to the Ensure*
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ViewpointFactoryTableRow : ApiObject, IViewpointFactoryTableRow
    {
        /// <summary>
        /// The wrapped row is assigned before the subscription because SubscribeTo reads it through
        /// the property.
        /// </summary>
        public ViewpointFactoryTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow wrapperViewpointFactoryTableRow, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperViewpointFactoryTableRow = wrapperViewpointFactoryTableRow;

            MainPropertySubscriber.SubscribeTo(WrapperViewpointFactoryTableRow, new SubscriptionInfo(SubscriptionPriority.AllSubscriptions), SubscriptionMode.OnEvent);
            // The object type is parsed from a fixed name; if ObjectType has no member with that
            // name, this constructor leaves Identifier unset.
            if (Enum.TryParse("ViewpointFactoryTableRow", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType,
                    WrapperViewpointFactoryTableRow.ObjectId);
            }
        }

        /// <summary>
        /// The wrapped row's storage type is converted to ObjectStorageType by the
        /// ToObjectStorageType extension.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperViewpointFactoryTableRow.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperViewpointFactoryTableRow.WriteAccess;

        public Protection GetProtection()
        {
            // The wrapped row's protection value is cast straight to Protection, with no
            // conversion table.
            return (Protection)WrapperViewpointFactoryTableRow.GetProtection();
        }

        /// <summary>
        /// contextGroup is ignored, so this returns exactly what GetProperties(options) returns.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        public IModelCollection<IProperty> GetPropertiesOnlyFromContextGroup(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Creates the property with a default value proxy built from the definition and with the
        /// definition's default measure unit, or null when it has none. The definition must be the
        /// concrete PropertyDefinition class, or the casts throw InvalidCastException.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var value = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var measureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperViewpointFactoryTableRow, propertyDefinition.WrapperPropertyDefinition, value, measureUnit, out _);
        }

        /// <summary>
        /// Definitions are created in enumeration order; if one throws, those before it stay
        /// created and the rest are skipped.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var item in propertyDefinitions)
            {
                CreateOwnProperty(item);
            }
        }

        /// <summary>
        /// Same concrete PropertyDefinition requirement as CreateOwnProperty; the bool comes from
        /// the definition's own delete call.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperViewpointFactoryTableRow);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Passes this API object, not the wrapped row, so the definition works with the
            // API-level owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // WrapperPropertyOwner is the same wrapped row, seen through the property owner
            // interface.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        /// <summary>
        /// A missing tile image passes null to Create; a result that is not an IImagePropertyValue
        /// also yields null.
        /// </summary>
        public IImagePropertyValue? TileImage => Registry.Factory.Create(WrapperViewpointFactoryTableRow.TileImage?.Value) as IImagePropertyValue;

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// The registry's shared property owner behavior realizes the contract on the wrapped row,
        /// and the returned element is wrapped back as an IContractRealization.
        /// </summary>
        public IContractRealization? RealizeContract(IContract contract)
        {
            var generalModelElement = Registry.PropertyOwnerBehavior.RealizeContract(WrapperViewpointFactoryTableRow, contract);
            return Registry.Factory.Create(generalModelElement) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperViewpointFactoryTableRow, contract);
        }

        public void Delete()
        {
            // The deletion is passed to the logger as a lambda together with the row, so the
            // logger decides when the delete actually runs.
            Registry.EventLoggersSource.ViewpointFactoryTableRowLogger.LogDeleting(() => WrapperViewpointFactoryTableRow.Delete(), WrapperViewpointFactoryTableRow);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperViewpointFactoryTableRow, contractPropertySource);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IViewpointFactoryTable ViewpointFactoryTable => Registry.Factory.Create(WrapperViewpointFactoryTableRow.ViewpointFactoryTable) as IViewpointFactoryTable;

        /// <summary>
        /// The ref field caches the collection member between calls, and the string names the
        /// member being wrapped. The next three collections follow the same pattern with their own
        /// cache fields.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(ref _realizedContractsMember, WrapperViewpointFactoryTableRow.RealizedContracts, this, "RealizedContracts").Collection;

        public IModelCollection<IContract> AllContracts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(ref _allContractsMember, WrapperViewpointFactoryTableRow.AllContracts, this, "AllContracts").Collection;

        public IModelCollection<IConcept> InheritedConcepts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(ref _inheritedConceptsMember, WrapperViewpointFactoryTableRow.InheritedConcepts, this, "InheritedConcepts").Collection;

        public IModelCollection<IConcept> AutoAppointedConcepts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(ref _autoAppointedConceptsMember, WrapperViewpointFactoryTableRow.AutoAppointedConcepts, this, "AutoAppointedConcepts").Collection;

        /// <summary>
        /// Unlike the other collections, Properties goes through
        /// Registry.EnsureCollectionWrappingMember and reads the wrapped collection through a
        /// delegate rather than passing it directly.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => WrapperViewpointFactoryTableRow.Properties, this, "Properties").Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(ref _scopesMember, WrapperViewpointFactoryTableRow.Scopes, this, "Scopes").Collection;

        public Guid Id => WrapperViewpointFactoryTableRow.Id;

        #region reffields

        /// <summary>
        /// These cache fields start as null (null! only silences the nullable warning) and are
        /// passed by ref to the Ensure* calls above, which can assign them.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember = null!;

        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember = null!;

        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember = null!;

        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember = null!;

        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember = null!;

        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember = null!;

        #endregion

        /// <summary>
        /// The wrapped model object that every member delegates to; it is set only in the
        /// constructor.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow WrapperViewpointFactoryTableRow { get; }
        /// <summary>
        /// These three properties expose the same wrapped row under the interfaces that shared
        /// helpers expect.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperViewpointFactoryTableRow;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperViewpointFactoryTableRow;
        public IDeleteable WrapperDeleteableApiObject => WrapperViewpointFactoryTableRow;

        /// <summary>
        /// A null contract reaches the wrapped row as null; the three contract checks below handle
        /// null the same way.
        /// </summary>
        public bool CanRealizeContract(IContract? contract)
        {
            return WrapperViewpointFactoryTableRow.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract? contract)
        {
            return WrapperViewpointFactoryTableRow.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract? contract)
        {
            return WrapperViewpointFactoryTableRow.Realizes(contract?.WrapperContract);
        }

        /// <summary>
        /// Converts the options with EnumConverter and builds a new ModelCollection on every call,
        /// so the result is not the cached Properties collection. Each item is cast directly, so an
        /// element that Create does not turn into an IProperty throws instead of becoming null.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var wrapperProperties = WrapperViewpointFactoryTableRow.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            ModelCollection<IProperty> resultCollection = new ModelCollection<IProperty>(this.SubscriptionsManager);
            resultCollection.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));
            return resultCollection;
        }

        /// <summary>
        /// A null or unknown code is passed on unchanged; whatever the wrapped row returns is
        /// wrapped, and a result that is not an IPropertyValue becomes null.
        /// </summary>
        public IPropertyValue? GetPropertyValue(string? propDefCode)
        {
            var generalModelElement = WrapperViewpointFactoryTableRow.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(generalModelElement) as IPropertyValue;
        }

        public IProperty? GetProperty(string? propDefCode, IContract? contract = null, bool ignoreEvents = false)
        {
            // The optional contract is unwrapped to its WrapperContract, or null when none is
            // given; ignoreEvents is forwarded unchanged.
            var generalModelElement = WrapperViewpointFactoryTableRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(generalModelElement) as IProperty;
        }

        public IProperty? GetProperty(IPropertyQualifier? propertyQualifier, bool ignoreEvents = false)
        {
            // Same as the code-based overload, but the lookup key is the qualifier's
            // WrapperPropertyQualifier.
            var generalModelElement = WrapperViewpointFactoryTableRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(generalModelElement) as IProperty;
        }

        public IContractRealization? GetContractRealization(IContract? contract)
        {
            var generalModelElement = WrapperViewpointFactoryTableRow.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(generalModelElement) as IContractRealization;
        }

        public override bool WrapperIsAlive()
        {
            // Returns false both when the wrapped row is null and when it reports itself not
            // alive.
            return WrapperViewpointFactoryTableRow?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class signs its own state first, then the wrapped row signs its derived
            // data; the null-conditional call skips this second step when there is no wrapped row.
            base.WrapperSignAllDerived();
            WrapperViewpointFactoryTableRow?.SignAllDerived();
        }

        /// <summary>
        /// Reads and writes go through the wrapped row's ICodeableApiObject view, so both use that
        /// interface's Code member.
        /// </summary>
        public string Code
        {
            get => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject)WrapperViewpointFactoryTableRow).Code;
            set => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject)WrapperViewpointFactoryTableRow).Code = value;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperViewpointFactoryTableRow;

        #region IAbsoluteCodeableApiObject


        /// <summary>
        /// The absolute code is read-only here and comes straight from the wrapped row.
        /// </summary>
        public string AbsoluteCode => WrapperViewpointFactoryTableRow.AbsoluteCode;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperViewpointFactoryTableRow;
        #endregion
    }
}
