/*
 * Adapts a link instance from the wrapper properties model to the FullMdm ILinkInstance API. Role
 * properties and lookups pass the wrapped object to Registry.Factory.Create and cast the result to
 * the API interface. Contract realization, formula evaluation and dynamic properties go through
 * Registry.PropertyOwnerBehavior, while property creation, deletion and uniqueness checks are
 * handed to the property definition. The constructor stores and subscribes to the wrapped
 * instance, and the contract, concept and scope collections are built lazily and cached in private
 * fields.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.Linq;
using WrapperBaseGroups = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.BaseGroups;
using WrapperProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class LinkInstance : ApiObject, ILinkInstance
	{
		/// <summary>
		/// Cached collection members, each null until its matching property is first read.
		/// </summary>
		private ICollectionWrappingMember<IContract> _allContractsMember;
		private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
		private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
		private ICollectionWrappingMember<IContract> _realizedContractsMember;
		private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

		/// <summary>
		/// The wrapped instance is assigned first because MainPropertySubscriber.SubscribeTo and
		/// the identifier both read it through WrapperLinkInstance.
		/// </summary>
		public LinkInstance(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance wrapperLinkInstance, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
			: base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperLinkInstance = wrapperLinkInstance;			
			MainPropertySubscriber.SubscribeTo(WrapperLinkInstance);
			// The ObjectType value is found by parsing this class's name; if the enum has no
			// member with that name, Identifier is left untouched.
			if (Enum.TryParse(nameof(LinkInstance), out Enums.ObjectType objType))
			{
				this.Identifier = new ApiObjectIdentifier(objType, WrapperLinkInstance.ObjectId);
			}
		}

		public override Enums.ObjectStorageType WrapperStorageType => WrapperLinkInstance.StorageType.ToObjectStorageType();

		public override bool WrapperWriteAccess => WrapperLinkInstance.WriteAccess;

		[MetaMemberType(MemberTypes.Role)]
		public ILinkable SourceLinkableItem
		{
			get
			{
				// The factory wraps the source item; the as-cast yields null when the created
				// object is not an ILinkable.
				return Registry.Factory.Create(WrapperLinkInstance.SourceLinkableItem) as ILinkable;
			}
		}

		[MetaMemberType(MemberTypes.Role)]
		public ILinkable DestinationLinkableItem
		{
			get
			{
				return Registry.Factory.Create(WrapperLinkInstance.DestinationLinkableItem) as ILinkable;
			}
		}

		[MetaMemberType(MemberTypes.Role)]
		public ILink SourceLink
		{
			get
			{
				return Registry.Factory.Create(WrapperLinkInstance.SourceLink) as ILink;
			}
		}

		[MetaMemberType(MemberTypes.Role)]
		public ILink DestinationLink
		{
			get
			{
				return Registry.Factory.Create(WrapperLinkInstance.DestinationLink) as ILink;
			}
		}

		/// <summary>
		/// On first read the factory builds a member over the wrapped collection, tagged with this
		/// owner and the property name, and stores it in the field; later reads reuse that member
		/// and return its Collection.
		/// </summary>
		public IModelCollection<IContract> RealizedContracts => (_realizedContractsMember ?? (_realizedContractsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperLinkInstance.RealizedContracts, this, nameof(RealizedContracts)))).Collection;

		public IModelCollection<IContract> AllContracts => (_allContractsMember ?? (_allContractsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperLinkInstance.AllContracts, this, nameof(AllContracts)))).Collection;

		public IModelCollection<IConcept> InheritedConcepts => (_inheritedConceptsMember ?? (_inheritedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperLinkInstance.InheritedConcepts, this, nameof(InheritedConcepts)))).Collection;

		public IModelCollection<IConcept> AutoAppointedConcepts => (_autoAppointedConceptsMember ?? (_autoAppointedConceptsMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(WrapperLinkInstance.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)))).Collection;

		

		

		/// <summary>
		/// Unlike the cached collections around it, a new wrapping member is created through the
		/// registry on every read.
		/// </summary>
		public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<WrapperProperties.IProperty, IProperty>(WrapperLinkInstance.Properties, this, nameof(Properties)).Collection;

		public IModelCollection<IPropertyOwnerScope> Scopes => (_scopesMember ?? (_scopesMember = Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(WrapperLinkInstance.Scopes, this, nameof(Scopes)))).Collection;		

		/// <summary>
		/// contextGroup does not affect the result: the call returns the same collection as the
		/// overload taking only options.
		/// </summary>
		public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, Enums.PropertyCollectionOptions options = Enums.PropertyCollectionOptions.Default)
		{
			return GetProperties(options);
		}

		public Guid Id => WrapperLinkInstance.Id;

		public Enums.Protection GetProtection()
		{
			// Direct cast from the wrapper's protection value to the API enum, so the two enums
			// must share numeric values.
			return (Enums.Protection)WrapperLinkInstance.GetProtection();
		}

		public IImagePropertyValue TileImage
		{
			get
			{
				// The ?. passes null to the factory when the wrapped instance has no tile image.
				var prop = WrapperLinkInstance.TileImage;
				return Registry.Factory.Create(prop?.Value) as IImagePropertyValue;
			}
		}

		/// <summary>
		/// Set only in the constructor; every member of this class reads or forwards through this
		/// object.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkInstance WrapperLinkInstance { get; }

		/// <summary>
		/// The same wrapped object is exposed as property owner, property value owner and
		/// deletable, so Evaluate and other callers can pass it by the narrower interface.
		/// </summary>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => this.WrapperLinkInstance;

		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => this.WrapperLinkInstance;

		public IDeleteable WrapperDeleteableApiObject => this.WrapperLinkInstance;

		public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
		{
			// A default value proxy and the definition's default measure unit, if any, are
			// assigned to the wrapped instance; the out result of AssignPropertyValue is
			// discarded, so nothing is returned.
			var defaultValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
			var measureUnit = (propertyDefinition as PropertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
			(propertyDefinition as PropertyDefinition).AssignPropertyValue(this.WrapperLinkInstance, propertyDefinition.WrapperPropertyDefinition,
				defaultValueProxy, measureUnit, out var _);
		}

		public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
		{
			foreach (var definition in propertyDefinitions)
			{
				this.CreateOwnProperty(definition);
			}
		}

		public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
		{
			return (propertyDefinition as PropertyDefinition).DeleteOwnProperty(WrapperLinkInstance);
		}

		[GenerationOptions(GenerationOptions.UseServerRealization)]
		public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
		{
			// Passes this wrapper rather than the wrapped instance, leaving the definition to do
			// the assignment.
			return definition.AssignPropertyValue(this, contract, data);
		}

		public void Delete()
		{
			this.WrapperLinkInstance.Delete();
		}

		public void Evaluate()
		{
			Registry.PropertyOwnerBehavior.EvaluateFormulas(this.WrapperPropertyOwner);
		}

		public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
		{
			return definition.IsValueValidByUniqueness(this, contract, valueData);
		}

		
		public bool CanRealizeContract(IContract contract)
		{
			// A null contract is forwarded as null to the wrapped instance, as in Realizes and the
			// lookups below.
			return WrapperLinkInstance.CanRealizeContract(contract?.WrapperContract);
		}

		public bool CanDerealizeContract(IContract contract)
		{
			return WrapperLinkInstance.CanDerealizeContract(contract?.WrapperContract);
		}

		public bool Realizes(IContract contract)
		{
			return this.WrapperLinkInstance.Realizes(contract?.WrapperContract);
		}

		public IContractRealization RealizeContract(IContract contract)
		{
			// The behavior realizes the contract on the wrapped instance; its result is then
			// wrapped by the factory and cast, giving null if the created object is not an
			// IContractRealization.
			var contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperLinkInstance, contract);
			return Registry.Factory.Create(contractRealization) as IContractRealization;

		}

		public bool DerealizeContract(IContract contract)
		{
			return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperLinkInstance, contract);
		}

		public void AddDynamicProperty(IContractPropertySource contractPropertySource)
		{
			Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperLinkInstance, contractPropertySource);
		}

		public IModelCollection<IProperty> GetProperties(Enums.PropertyCollectionOptions options = Enums.PropertyCollectionOptions.Default)
		{
			// Options are converted to the wrapper's enum, and a new ModelCollection bound to the
			// SubscriptionsManager is built on each call and filled with each wrapped property
			// passed through the factory; the direct cast throws if the factory returns something
			// other than IProperty.
			var properties = WrapperLinkInstance.GetProperties(options.FromPropertyCollectionOptions());
			var res = new ModelCollection<IProperty>(SubscriptionsManager);
			res.Assign(properties.Select(item => (IProperty)Registry.Factory.Create(item)));
			return res;
		}

		public IPropertyValue GetPropertyValue(string propDefCode)
		{
			var prop = this.WrapperLinkInstance.GetPropertyValue(propDefCode);
			return Registry.Factory.Create(prop) as IPropertyValue;
		}

		public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
		{
			var prop = this.WrapperLinkInstance.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
			return Registry.Factory.Create(prop) as IProperty;
		}

		public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
		{
			var prop = this.WrapperLinkInstance.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
			return Registry.Factory.Create(prop) as IProperty;
		}

		public IContractRealization GetContractRealization(IContract contract)
		{
			var realization = this.WrapperLinkInstance.GetContractRealization(contract?.WrapperContract);
			return Registry.Factory.Create(realization) as IContractRealization;
		}

		public override bool WrapperIsAlive()
		{
			// Casting a null instance yields null, so ?? false reports a missing instance as not
			// alive; a non-null instance that is not IAbleToDie makes the cast throw.
			return ((IAbleToDie)WrapperLinkInstance)?.IsAlive ?? false;
		}

		public override void  WrapperSignAllDerived()
		{
			// The base class signs its own derived state first, then the wrapped model object
			// signs its own.
			base.WrapperSignAllDerived();
			((IModelObject)WrapperLinkInstance)?.SignAllDerived();
		}
	}
}
