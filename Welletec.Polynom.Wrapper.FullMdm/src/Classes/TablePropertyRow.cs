/*
 * Adapts one row of a table property from the wrapper model to the FullMdm API by forwarding each
 * member to the wrapped row given to the constructor. Wrapper objects that come back are turned
 * into API objects through the registry's factory, and the `as` casts give null when the created
 * object is not of the expected type. Collection members are built on first read into cached
 * fields and reused afterwards. Formula evaluation, contract realization and dynamic properties go
 * through the registry's property-owner behavior instead of the row itself.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IContractRealization = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractRealization;
using IMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using IPropertyOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using IPropertyValueProxy = Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common.IPropertyValueProxy;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	using IContractRealization = Wrapper.FullMdm.Interfaces.IContractRealization;
	using IPropertyOwnerScope = Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
	using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	partial class TablePropertyRow : ApiObject, ITablePropertyRow
	{
		#region Поля

		/// <summary>
		/// Caches for the collection members below; each is passed by ref to an Ensure call that
		/// fills it on first read, so later reads reuse the same member.
		/// </summary>
		private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
		private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
		private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
		private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
		private SoftReference<ICollectionWrappingMember<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract>> _realizedContractsMember;
		private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

		#endregion

		#region Конструкторы

		public TablePropertyRow(Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow wrapperTablePropertyRow,
			IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
		{
			// Must be assigned first, because the subscription and the identifier below both read
			// it.
			WrapperTablePropertyRow = wrapperTablePropertyRow;

			MainPropertySubscriber.SubscribeTo(WrapperTablePropertyRow, new SubscriptionInfo(SubscriptionPriority.Normal));

			// The identifier is set here only when "TablePropertyRow" parses as an ObjectType
			// member; otherwise this constructor leaves it untouched.
			if (Enum.TryParse("TablePropertyRow", out ObjectType objectType))
				Identifier = new ApiObjectIdentifier(objectType, WrapperTablePropertyRow.ObjectId);
		}

		#endregion

		#region Внешние свойства

		/// <summary>
		/// The wrapper's storage type is translated through EnumConverter rather than cast, so the
		/// two enums need not share numeric values.
		/// </summary>
		public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperTablePropertyRow.StorageType);
		public override bool WrapperWriteAccess => WrapperTablePropertyRow.WriteAccess;

		#endregion

		#region Interface ITablePropertyRow

		/// <summary>
		/// A direct cast, so the wrapper's protection value maps to Protection by its underlying
		/// number.
		/// </summary>
		public Protection GetProtection() => (Protection)WrapperTablePropertyRow.GetProtection();

		/// <summary>
		/// Для целостности оставить, но отличий с GetProperties(options) нет, 
		/// т.к.в контексте автоназначаемых свойств контекст не важен
		/// </summary>
		public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
		{
			return GetProperties(options);
		}

		/// <summary>
		/// A null TileImage on the wrapper passes null to the factory, and any result that is not
		/// an IImagePropertyValue also comes out as null.
		/// </summary>
		public IImagePropertyValue? TileImage { get { var wrapperTilePropertyValue = WrapperTablePropertyRow.TileImage; var tilePropertyValue = Registry.Factory.Create(wrapperTilePropertyValue?.Value); return tilePropertyValue as IImagePropertyValue; } }

		public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
		{
			// Builds the default value from the definition itself, and takes its default measure
			// unit when one exists, else null; the definition must be a concrete
			// PropertyDefinition or the casts throw InvalidCastException.
			IPropertyValueProxy defaultPropertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
			IMeasureUnit? measureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

			((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperTablePropertyRow, propertyDefinition.WrapperPropertyDefinition,
				defaultPropertyValueProxy, measureUnit, out _);
		}

		/// <summary>
		/// Definitions are processed in order with no duplicate check; if one throws, the ones
		/// before it stay created.
		/// </summary>
		public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
		{
			foreach (var propertyDefinition in propertyDefinitions)
			{
				CreateOwnProperty(propertyDefinition);
			}
		}

		/// <summary>
		/// Deletion is delegated to the definition, which must be a PropertyDefinition instance,
		/// acting on the wrapped row.
		/// </summary>
		public bool DeleteOwnProperty(IPropertyDefinition? propertyDefinition) => ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperTablePropertyRow);

		#endregion

		#region Interface IPropertyOwner

		/// <summary>
		/// Passes this API object, not the wrapped row, as the owner, so the definition works at
		/// the API level.
		/// </summary>
		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract? contract, IPropertyValueData data)
		{
			return definition.AssignPropertyValue(this, contract, data);
		}

		public void Evaluate()
		{
			// WrapperPropertyOwner is the same wrapped row, exposed under the owner interface this
			// behavior expects.
			Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
		}

		public IContractRealization RealizeContract(IContract contract)
		{
			// The behavior acts on the wrapped row; its result is wrapped by the factory and is
			// null when it is not an IContractRealization.
			var wrapperContractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperTablePropertyRow, contract);
			return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
		}

		public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract? contract, IPropertyValueData valueData)
		{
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

		#endregion

		#region Взаимнооднозначная связь

		public IModelCollection<IContract> RealizedContracts
		{
			// The factory receives the cache field, the wrapper collection, this object as owner
			// and the member name, and returns the stored member's collection.
			get => Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember,
				WrapperTablePropertyRow.RealizedContracts, this, nameof(RealizedContracts)).Collection;
		}

		public IModelCollection<IContract> AllContracts
		{
			get => Registry.Factory.EnsureCollectionMember(ref _allContractsMember,
				WrapperTablePropertyRow.AllContracts, this, nameof(AllContracts)).Collection;
		}

		public IModelCollection<IConcept> InheritedConcepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember,
				WrapperTablePropertyRow.InheritedConcepts, this, nameof(InheritedConcepts)).Collection;
		}

		public IModelCollection<IConcept> AutoAppointedConcepts
		{
			get => Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember,
				WrapperTablePropertyRow.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)).Collection;
		}

		public IModelCollection<IProperty> Properties
		{
			// Unlike the others, this uses the registry helper with a delegate, so the wrapper's
			// Properties is read only when the helper invokes it; the member name comes from the
			// wrapper's IPropertyOwner interface.
			get => Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () =>
				WrapperTablePropertyRow.Properties, this, nameof(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner.Properties)).Collection;
		}

		public IModelCollection<IPropertyOwnerScope> Scopes
		{
			get => Registry.Factory.EnsureCollectionMember(ref _scopesMember,
				WrapperTablePropertyRow.Scopes, this, nameof(Scopes)).Collection;
		}

		#endregion

		#region Свойства класса TablePropertyRow

		/// <summary>
		/// Null when the wrapper has no owner or the created object is not an IPropertyOwner;
		/// OwningValue below behaves the same way.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public IPropertyOwner? Owner { get => Registry.Factory.Create(WrapperTablePropertyRow.Owner) as IPropertyOwner; }

		[MetaMemberType(MemberTypes.Role)]
		public ITablePropertyValue? OwningValue { get => Registry.Factory.Create(WrapperTablePropertyRow.OwningValue) as ITablePropertyValue; }

		/// <summary>
		/// Reads and writes go straight to the wrapped row with no range check here.
		/// </summary>
		[MetaMemberType(MemberTypes.Role)]
		public int Position { get => WrapperTablePropertyRow.Position; set => WrapperTablePropertyRow.Position = value; }

		#endregion

		public Guid Id => WrapperTablePropertyRow.Id;

		public Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow WrapperTablePropertyRow { get; }

		/// <summary>
		/// These three members expose the one wrapped row under the interfaces that ApiObject-level
		/// code works with.
		/// </summary>
		public Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperTablePropertyRow;
		public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperTablePropertyRow;
		public Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperTablePropertyRow;

		/// <summary>
		/// A null contract is passed on as null; the answer is whatever the wrapped row returns for
		/// it. The two Can checks below do the same.
		/// </summary>
		public bool Realizes(IContract? contract)
		{
			return WrapperTablePropertyRow.Realizes(contract?.WrapperContract);
		}

		public bool CanRealizeContract(IContract? contract)
		{
			return WrapperTablePropertyRow.CanRealizeContract(contract?.WrapperContract);
		}

		public bool CanDerealizeContract(IContract? contract)
		{
			return WrapperTablePropertyRow.CanDerealizeContract(contract?.WrapperContract);
		}

		/// <summary>
		/// Builds a new ModelCollection on every call, unlike the cached Properties member; the
		/// cast is direct, so an item the factory maps to a non-IProperty type throws
		/// InvalidCastException.
		/// </summary>
		public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
		{
			var wrapperProperties = WrapperTablePropertyRow.GetProperties(options.FromPropertyCollectionOptions());
			var collection = new ModelCollection<IProperty>(SubscriptionsManager);
			collection.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)!));
			return collection;
		}

		public IPropertyValue? GetPropertyValue(string propDefCode)
		{
			var wrapperPropertyValue = WrapperTablePropertyRow.GetPropertyValue(propDefCode);
			return Registry.Factory.Create(wrapperPropertyValue) as IPropertyValue;
		}

		public IProperty? GetProperty(string propDefCode, IContract? contract = null, bool ignoreEvents = false)
		{
			// The contract is optional, and null is forwarded when it is absent; ignoreEvents is
			// passed through unchanged.
			var wrapperProperty = WrapperTablePropertyRow.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
			return Registry.Factory.Create(wrapperProperty) as IProperty;
		}

		public IProperty? GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
		{
			// A null qualifier is forwarded as null to the wrapped row.
			var wrapperProperty = WrapperTablePropertyRow.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
			return Registry.Factory.Create(wrapperProperty) as IProperty;
		}

		public IContractRealization? GetContractRealization(IContract contract)
		{
			// A null contract is forwarded as null; the factory result is null when it is not an
			// IContractRealization.
			var wrapperContractRealization = WrapperTablePropertyRow.GetContractRealization(contract?.WrapperContract);
			return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
		}

		public void Delete()
		{
			WrapperTablePropertyRow.Delete();
		}

		public override bool WrapperIsAlive()
		{
			// Reports false when there is no wrapped row instead of throwing.
			return WrapperTablePropertyRow?.IsAlive ?? false;
		}

		public override void WrapperSignAllDerived()
		{
			// The base class is signed first, then the wrapped row; a null wrapped row is skipped.
			base.WrapperSignAllDerived();
			WrapperTablePropertyRow?.SignAllDerived();
		}
	}
}
