/*
 * Wraps a table property row from the underlying property model and exposes it through the
 * ITablePropertyRow API. Most members either read the wrapped row directly or pass it to
 * Registry.PropertyOwnerBehavior, then turn the returned model objects into API objects through
 * Registry.Factory.Create. The constructor stores the wrapped row before anything else, because
 * the subscription and the identifier both read it. Contract, concept and scope collections are
 * built on first access and cached in private fields. Properties and GetProperties build a new
 * collection on every call.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class TablePropertyRow : ApiObject, ITablePropertyRow
    {
        /// <summary>
        /// Each cached collection member stays null until its property is first read. After that,
        /// the same member and its Collection are reused for the life of this object.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<IContract> _realizedContractsMember;
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

        public TablePropertyRow(
            Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow wrapperTablePropertyRow,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTablePropertyRow = wrapperTablePropertyRow;

            // The main subscriber is attached synchronously to the wrapped row, so it must already
            // be assigned above.
            MainPropertySubscriber.SubscribeTo(WrapperTablePropertyRow, new SubscriptionInfo(SubscriptionPriority.Medium), SubscriptionMode.Synchronous);

            // The identifier is set only when Enums.ObjectType has a member named exactly
            // "TablePropertyRow". If it does not, Identifier keeps whatever value the base class
            // left.
            if (Enum.TryParse("TablePropertyRow", out Enums.ObjectType type))
                Identifier = new ApiObjectIdentifier(type, WrapperTablePropertyRow.ObjectId);
        }

        /// <summary>
        /// The wrapped row's storage type is translated into the API enum by EnumConverter, not
        /// cast.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTablePropertyRow.StorageType);
        public override bool WrapperWriteAccess => WrapperTablePropertyRow.WriteAccess;

        public Protection GetProtection()
        {
            // A direct enum cast carries the numeric value across unchanged.
            return (Protection)WrapperTablePropertyRow.GetProtection();
        }

        /// <summary>
        /// contextGroup is ignored. The call forwards to the options-only overload further down.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        public IImagePropertyValue TileImage
        {
            get
            {
                Properties.Extensions.Model.Ownership.OwnerProperties.IProperty tileImageProperty = WrapperTablePropertyRow.TileImage;
                // When the row has no tile image property, the null-conditional passes null to the
                // factory. The result is null whenever the factory's object is not an
                // IImagePropertyValue.
                return Registry.Factory.Create(tileImageProperty?.Value) as IImagePropertyValue;
            }
        }

        /// <summary>
        /// Creates a default value for the definition on this row. It uses the definition's default
        /// measure unit if one exists, otherwise null. The definition must be the concrete
        /// PropertyDefinition class, or the casts throw InvalidCastException. The previous unit
        /// returned through oldMeasureUnit is discarded.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            IPropertyValueProxy proxyValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();

            Measurements.Extensions.Model.IMeasureUnit measureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperTablePropertyRow, propertyDefinition.WrapperPropertyDefinition, proxyValue, measureUnit, out Measurements.Extensions.Model.IMeasureUnit oldMeasureUnit);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Definitions are processed in sequence. If one throws, the ones before it are already
            // created and are not undone.
            foreach (IPropertyDefinition propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // This depends on the concrete PropertyDefinition cast, like CreateOwnProperty.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperTablePropertyRow);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // The work is handed back to the definition, with this wrapper as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // WrapperPropertyOwner is the same wrapped row, exposed through its owner interface.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Realization goes through the registry's shared owner behavior, not the row itself.
            // The returned realization is wrapped by the factory.
            Properties.Extensions.Model.Contracts.IContractRealization contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperTablePropertyRow, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            // The uniqueness check is delegated to the definition, passing this row as the owner.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperTablePropertyRow, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperTablePropertyRow, contractPropertySource);
        }

        /// <summary>
        /// The string names the member for the factory. The member is created once through ??= and
        /// then reused.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts => (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperTablePropertyRow.RealizedContracts, this, "RealizedContracts")).Collection;

        public IModelCollection<IContract> AllContracts => (_allContractsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperTablePropertyRow.AllContracts, this, "AllContracts")).Collection;

        public IModelCollection<IConcept> InheritedConcepts => (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperTablePropertyRow.InheritedConcepts, this, "InheritedConcepts")).Collection;

        public IModelCollection<IConcept> AutoAppointedConcepts => (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperTablePropertyRow.AutoAppointedConcepts, this, "AutoAppointedConcepts")).Collection;

        /// <summary>
        /// Unlike the other collections, this one is not cached: each read asks the registry for a
        /// new wrapping member.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(WrapperTablePropertyRow.Properties, this, "Properties").Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes => (_scopesMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(WrapperTablePropertyRow.Scopes, this, "Scopes")).Collection;

        /// <summary>
        /// Role members resolve the wrapped row's owner or owning value on every read. The `as`
        /// cast yields null for an unexpected type.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IPropertyOwner Owner => Registry.Factory.Create(WrapperTablePropertyRow.Owner) as IPropertyOwner;

        [MetaMemberType(MemberTypes.Role)]
        public ITablePropertyValue OwningValue => Registry.Factory.Create(WrapperTablePropertyRow.OwningValue) as ITablePropertyValue;

        [MetaMemberType(MemberTypes.Role)]
        public int Position { get => WrapperTablePropertyRow.Position; set => WrapperTablePropertyRow.Position = value; }

        public Guid Id => WrapperTablePropertyRow.Id;

        public Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow WrapperTablePropertyRow { get; }

        /// <summary>
        /// This and the next two members expose the same wrapped row through the other model
        /// interfaces the base machinery expects.
        /// </summary>
        public Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperTablePropertyRow;

        public Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperTablePropertyRow;

        public IDeleteable WrapperDeleteableApiObject => WrapperTablePropertyRow;

        public bool Realizes(IContract contract)
        {
            // A null contract is passed on as null, and the wrapped row decides the answer.
            return WrapperTablePropertyRow.Realizes(contract?.WrapperContract);
        }

        public bool CanRealizeContract(IContract contract)
        {
            return WrapperTablePropertyRow.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperTablePropertyRow.CanDerealizeContract(contract?.WrapperContract);
        }

        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // The options are converted to the model's enum before the wrapped row is queried.
            List<Properties.Extensions.Model.Ownership.OwnerProperties.IProperty> properties = WrapperTablePropertyRow.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));

            // A new ModelCollection is built on each call, bound to the shared subscriptions
            // manager. It is filled from the list returned by the wrapped row.
            ModelCollection<IProperty> result = new(SubscriptionsManager);
            result.Assign(properties.Select(item =>
            {
                // A direct cast is used here, so an item the factory does not turn into an
                // IProperty throws. The `as` casts elsewhere return null instead.
                return (IProperty)Registry.Factory.Create(item);
            }));
            return result;
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            Properties.Extensions.Model.Ownership.IPropertyValue propertyValue = WrapperTablePropertyRow.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(propertyValue) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // contract is optional. When it is omitted or null, null is passed as the model
            // contract.
            Properties.Extensions.Model.Ownership.OwnerProperties.IProperty property = WrapperTablePropertyRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier is passed on as null to the wrapped row's lookup.
            Properties.Extensions.Model.Ownership.OwnerProperties.IProperty property = WrapperTablePropertyRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // The null-conditional lets a null contract reach the wrapped row as null.
            Properties.Extensions.Model.Contracts.IContractRealization contractRealization = WrapperTablePropertyRow.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public void Delete()
        {
            WrapperTablePropertyRow.Delete();
        }

        public override bool WrapperIsAlive()
        {
            // Reports false rather than throwing when the wrapped row is null.
            return WrapperTablePropertyRow?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class marks its own derived state first, then the wrapped row's derived
            // state is marked. A null row is skipped.
            base.WrapperSignAllDerived();
            WrapperTablePropertyRow?.SignAllDerived();
        }
    }
}
