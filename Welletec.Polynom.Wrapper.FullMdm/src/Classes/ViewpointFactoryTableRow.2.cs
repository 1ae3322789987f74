/*
 * Adapts a wrapper-layer viewpoint factory table row to the API interface
 * IViewpointFactoryTableRow by forwarding members to the wrapped object held in
 * WrapperViewpointFactoryTableRow. Values the wrapper returns are turned into API objects through
 * Registry.Factory.Create. Contract realization, dynamic properties and formula evaluation go
 * through Registry.PropertyOwnerBehavior. The constructor must store the wrapped row before
 * anything else, because it subscribes to that object and builds the identifier from its ObjectId.
 * Most collection properties are built once and cached in private fields, while Properties and
 * GetProperties build a new collection on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// API-side object for one row of a viewpoint factory table; it holds no model data itself
    /// apart from cached collection members.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ViewpointFactoryTableRow : ApiObject, IViewpointFactoryTableRow
    {
        /// <summary>
        /// Cached collection members, null until the matching property is first read and then
        /// reused, so each property keeps returning the same underlying collection.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;

        private ICollectionWrappingMember<IContract> _realizedContractsMember;

        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

        /// <summary>
        /// The wrapped row is assigned first because the subscription and the identifier both read
        /// from it.
        /// </summary>
        public ViewpointFactoryTableRow(
            Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow wrapperViewpointFactoryTableRow,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperViewpointFactoryTableRow = wrapperViewpointFactoryTableRow;
            // Subscribes the main property subscriber to the wrapped row at high priority, so
            // changes on the wrapper reach this API object.
            MainPropertySubscriber.SubscribeTo(WrapperViewpointFactoryTableRow, new SubscriptionInfo(SubscriptionPriority.High), SubscriptionMode.Default);

            // The object type comes from parsing a fixed name; if ObjectType has no member with
            // that name, Identifier is not set here and keeps whatever the base class left.
            if (Enum.TryParse("ViewpointFactoryTableRow", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperViewpointFactoryTableRow.ObjectId);
            }
        }

        /// <summary>
        /// Maps the wrapper's storage type onto the API ObjectStorageType through EnumConverter
        /// rather than a direct cast.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperViewpointFactoryTableRow.StorageType);

        public override bool WrapperWriteAccess => WrapperViewpointFactoryTableRow.WriteAccess;

        public Protection GetProtection()
        {
            // A direct enum cast keeps the underlying number, so the result is whichever
            // Protection member shares the wrapper's numeric value.
            return (Protection)WrapperViewpointFactoryTableRow.GetProtection();
        }

        #region IPropertyOwner

        /// <summary>
        /// contextGroup is not used; the result is the same as GetProperties(options).
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Starts from the definition's default value proxy; the unit is the definition's
            // default measure unit, or null when it has none.
            IPropertyValueProxy value = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // The cast to PropertyDefinition throws InvalidCastException for any other
            // IPropertyDefinition implementation, and the out result of AssignPropertyValue is
            // discarded.
            Wrapper.Measurements.Extensions.Model.IMeasureUnit unit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperViewpointFactoryTableRow, propertyDefinition.WrapperPropertyDefinition, value, unit, out _);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Definitions are applied one at a time, so if one throws, those processed before it
            // stay created.
            foreach (IPropertyDefinition propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Deletion is handed to the concrete PropertyDefinition, which needs the same cast as
            // CreateOwnProperty.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperViewpointFactoryTableRow);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Hands control back to the definition and passes this row as the owner, so the
            // definition's own assignment logic decides the result.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // Formula evaluation runs on the wrapped row through its property-owner view, with
            // null and false as the remaining arguments.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        /// <summary>
        /// When the wrapper has no tile image, null goes to Create; the as cast also yields null if
        /// the created object is not an IImagePropertyValue.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperViewpointFactoryTableRow.TileImage?.Value) as IImagePropertyValue;

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Realization happens on the wrapper first, and the returned wrapper realization is
            // then wrapped as an API IContractRealization.
            Wrapper.Properties.Extensions.Model.Contracts.IContractRealization contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperViewpointFactoryTableRow, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperViewpointFactoryTableRow, contract);
        }

        /// <summary>
        /// The deletion runs inside the row logger's LogDeleting call, which receives both the
        /// delete action and the row being deleted.
        /// </summary>
        public void Delete() => Registry.EventLoggersSource.ViewpointFactoryTableRowLogger.LogDeleting(() => WrapperViewpointFactoryTableRow.Delete(), WrapperViewpointFactoryTableRow);

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperViewpointFactoryTableRow, contractPropertySource);
        }

        #endregion IPropertyOwner

        #region IViewpointFactoryTableRow

        /// <summary>
        /// Marked as a role member; the parent table is looked up through the factory on each read
        /// and is null if the result is not an IViewpointFactoryTable.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IViewpointFactoryTable ViewpointFactoryTable => Registry.Factory.Create(WrapperViewpointFactoryTableRow.ViewpointFactoryTable) as IViewpointFactoryTable;

        #endregion IViewpointFactoryTableRow

        #region IPropertyOwner

        /// <summary>
        /// The ??= creates the collection member only on first read and binds it to the wrapper's
        /// RealizedContracts under the member name given.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts => (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperViewpointFactoryTableRow.RealizedContracts, this, "RealizedContracts")).Collection;

        public IModelCollection<IContract> AllContracts => (_allContractsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperViewpointFactoryTableRow.AllContracts, this, "AllContracts")).Collection;
        public IModelCollection<IConcept> InheritedConcepts => (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperViewpointFactoryTableRow.InheritedConcepts, this, "InheritedConcepts")).Collection;
        public IModelCollection<IConcept> AutoAppointedConcepts => (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperViewpointFactoryTableRow.AutoAppointedConcepts, this, "AutoAppointedConcepts")).Collection;

        /// <summary>
        /// Unlike the other collections this one is not cached: a new wrapping member is created on
        /// every read.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(WrapperViewpointFactoryTableRow.Properties, this, "Properties").Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes => (_scopesMember ??= Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(WrapperViewpointFactoryTableRow.Scopes, this, "Scopes")).Collection;

        #endregion IPropertyOwner

        #region IAbleToHaveId

        public Guid Id => WrapperViewpointFactoryTableRow.Id;

        #endregion IAbleToHaveId

        /// <summary>
        /// The wrapped row; it is assigned only in the constructor and every forwarding member
        /// reads it.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow WrapperViewpointFactoryTableRow { get; }

        #region IPropertyOwner

        /// <summary>
        /// The same wrapped object is exposed under several wrapper interfaces so shared behaviors
        /// can take whichever view they need.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperViewpointFactoryTableRow;

        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperViewpointFactoryTableRow;

        public IDeleteable WrapperDeleteableApiObject => WrapperViewpointFactoryTableRow;

        public bool CanRealizeContract(IContract contract)
        {
            // A null contract passes null to the wrapper, which decides the answer for that case.
            return WrapperViewpointFactoryTableRow.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperViewpointFactoryTableRow.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperViewpointFactoryTableRow.Realizes(contract?.WrapperContract);
        }

        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Options are converted to the wrapper's enum; each wrapper property is then wrapped
            // and cast to IProperty into a fresh ModelCollection tied to this object's
            // subscriptions manager.
            List<Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty> mapProperties = WrapperViewpointFactoryTableRow.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var result = new ModelCollection<IProperty>(SubscriptionsManager);
            result.Assign(mapProperties.Select(item => (IProperty)Registry.Factory.Create(item)));
            return result;
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            // Looks the value up by property definition code on the wrapper and wraps the result,
            // yielding null if it is not an IPropertyValue.
            Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue mapPropertyValue = WrapperViewpointFactoryTableRow.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(mapPropertyValue) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // The optional contract narrows the lookup, and ignoreEvents is passed through
            // unchanged to the wrapper.
            Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty mapProperty = WrapperViewpointFactoryTableRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(mapProperty) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier reaches the wrapper as null.
            Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty mapProperty = WrapperViewpointFactoryTableRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(mapProperty) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // Returns the wrapped realization of the given contract, or null if the factory result
            // is not an IContractRealization.
            Wrapper.Properties.Extensions.Model.Contracts.IContractRealization mapContractRealization = WrapperViewpointFactoryTableRow.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(mapContractRealization) as IContractRealization;
        }

        #endregion IPropertyOwner

        #region IApiEntity

        public override bool WrapperIsAlive()
        {
            // Reports false instead of throwing when no wrapped row is set.
            return WrapperViewpointFactoryTableRow?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class marks its derived state first, then the wrapped row marks its own.
            base.WrapperSignAllDerived();
            WrapperViewpointFactoryTableRow?.SignAllDerived();
        }

        #endregion IApiEntity

        #region ICodeableApiObject

        public string Code
        {
            // Code is read from and written to the wrapped row directly, with no caching or checks
            // here.
            get { return WrapperViewpointFactoryTableRow.Code; }
            set { WrapperViewpointFactoryTableRow.Code = value; }
        }

        public Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperViewpointFactoryTableRow;

        #endregion

        #region IAbsoluteCodeableApiObject

        /// <summary>
        /// Read-only; the absolute code comes from the wrapped row.
        /// </summary>
        public string AbsoluteCode => WrapperViewpointFactoryTableRow.AbsoluteCode;

        public Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperViewpointFactoryTableRow;

        #endregion
    }
}
