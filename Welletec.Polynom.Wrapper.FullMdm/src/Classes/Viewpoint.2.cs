/*
 * Adapts a wrapped viewpoint object to the FullMdm IViewpoint interface, forwarding nearly every
 * member to WrapperViewpoint and turning wrapper results into API objects through
 * Registry.Factory. One wrapped object is exposed under many interface-typed Wrapper* properties,
 * and each forwarding method reads it through the interface that declares the operation it needs.
 * Edits to UniqueId and Name, deletion, moving and copying are routed through ViewpointLogger,
 * which is handed a delegate that performs the actual change. Most model collections are built on
 * first access and cached in private fields. The constructor subscribes to the wrapped object, and
 * OnEventProcessingOverride turns owner-group events into change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using WrapperApiObject = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint;
using WrapperProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using WrapperContractRealization = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization;
using WrapperPropertyValue = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValue;
using WrapperMeasureUnit = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Вьюпоинт.
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class Viewpoint : ApiObject, IViewpoint
	{
		#region Constructors
		
		/// <summary>
		/// WrapperViewpoint must be assigned before the subscription and identifier steps below,
		/// because both read it; the base constructor receives the registry that later members use
		/// for factories, loggers and shared property-owner behaviour.
		/// </summary>
		public Viewpoint(
			WrapperApiObject wrapperViewpoint,
			IFullMdmRegistry registry,
			ISubscriptionsManager subscriptionsManager,
			IObjectIdMapper objectIdMapper)
			: base(subscriptionsManager, objectIdMapper, registry)
		{
			WrapperViewpoint = wrapperViewpoint;
            MainPropertySubscriber.SubscribeTo(WrapperViewpoint, new SubscriptionInfo(SubscriptionPriority.AfterTheModelRefresh));
            // Identifier is set only when the text "Viewpoint" parses as an ObjectType member; if
            // it does not, this constructor leaves Identifier untouched.
            if (Enum.TryParse("Viewpoint", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperViewpoint.ObjectId);
            }
        }

		#endregion
		#region Private Properties

		/// <summary>
		/// Resolved from the registry on every access rather than stored, so each logged edit uses
		/// whatever logger the registry currently supplies.
		/// </summary>
		private ViewpointLogger ViewpointLogger => Registry.EventLoggersSource.ViewpointLogger;

		#endregion
		#region Public and internal Properties

		public string DisplayName => WrapperViewpoint.Name;

		/// <summary>
		/// Reads the same wrapped object as OwnerGroup, but through its base-group-member
		/// interface. The setter casts the value to IViewpointGroup and takes the same private
		/// MoveTo path as OwnerGroup.
		/// </summary>
		public IBaseGroup OwnerBaseGroup
		{
		    get => Registry.Factory.Create(WrapperBaseGroupMember.OwnerBaseGroup) as IBaseGroup;
		    set => MoveTo(value as IViewpointGroup);
		}

		public override ObjectStorageType WrapperStorageType
		{
			get => WrapperViewpoint.StorageType.ToObjectStorageType();
		}

		public override bool WrapperWriteAccess
		{
			get => WrapperViewpoint.WriteAccess;
		}

		public WrapperApiObject WrapperViewpoint
		{
			get;
		}

		public string UniqueId
		{
			get => WrapperViewpoint.UniqueId;
			set
			{
				// The value is written only when old and new differ under string equality, so
				// assigning "A" when UniqueId is already "A" neither writes nor logs. The logger
				// gets a lambda that performs the assignment (its middle argument is ignored), the
				// wrapped object, a resource label, and both values.
				string oldValue = UniqueId;
				string newValue = value;
				if (oldValue != newValue)
				{
					ViewpointLogger.LogPropertyEditing<string>(
						(WrapperApiObject viewpoint, string _, string editedValue) => viewpoint.UniqueId = editedValue,
						WrapperViewpoint, StringResources.UniqueId, oldValue, newValue);
				}
			}
		}

		public string Name
		{
			get => WrapperViewpoint.Name;
			set
			{
				// Same compare-then-log pattern as UniqueId: an unchanged name produces no write
				// and no log entry.
				string oldValue = Name;
				string newValue = value;
				if (oldValue != newValue)
				{
					ViewpointLogger.LogPropertyEditing<string>(
						(WrapperApiObject viewpoint, string _, string editedValue) => viewpoint.Name = editedValue,
						WrapperViewpoint, StringResources.Name, oldValue, newValue);
				}
			}
		}

		public IImagePropertyValue TileImage
		{
			get
			{
				// A missing TileImage property passes null to the factory, and the "as" cast
				// yields null whenever the factory result is not an IImagePropertyValue.
				WrapperProperties.IProperty wrapperProperty = WrapperViewpoint.TileImage;
				return Registry.Factory.Create(wrapperProperty?.Value) as IImagePropertyValue;
			}
		}

		#endregion
		#region Public Methods

		public void Delete()
		{
			// Deletion runs inside the logger's delegate, so the logger decides when the wrapped
			// object's Delete is invoked.
			ViewpointLogger.LogDeleting(() => WrapperViewpoint.Delete(), WrapperViewpoint);
		}

		public IContractRealization RealizeContract(IContract contract)
		{
			// Realizing and derealizing go through the registry's shared PropertyOwnerBehavior,
			// whereas the CanRealize/CanDerealize checks below ask the wrapped owner directly.
			WrapperContractRealization wrapperContractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperViewpoint, contract);
			return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
		}

		public bool DerealizeContract(IContract contract)
		{
			return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperViewpoint, contract);
		}

		public void AddDynamicProperty(IContractPropertySource contractPropertySource)
		{
			Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperViewpoint, contractPropertySource);
		}

		[GenerationOptions(GenerationOptions.IsRtf)]
		public string Description
		{
			// Unlike Name, this setter writes straight through with no equality check and no
			// logging.
			get => WrapperViewpoint.Description;
			set => WrapperViewpoint.Description = value;
		}

		public IModelCollection<IElement> Elements
		{
			// The ??= creates the collection member on the first read and reuses it afterwards;
			// the member name passed along identifies which property the collection belongs to.
			get => (_elementsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement, IElement>(
				WrapperViewpoint.Elements, this, nameof(Elements))).Collection;
		}

		public IModelCollection<IContract> RealizedContracts
		{
			get => (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
				WrapperPropertyOwner.RealizedContracts, this, nameof(RealizedContracts))).Collection;
		}

        public IModelCollection<IContract> AllContracts
        {
            get => (_allContractsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
                WrapperPropertyOwner.AllContracts, this, nameof(AllContracts))).Collection;
        }

        public IModelCollection<IConcept> InheritedConcepts
        {
            get => (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
                WrapperPropertyOwner.InheritedConcepts, this, nameof(InheritedConcepts))).Collection;
        }

        public IModelCollection<IConcept> AutoAppointedConcepts
        {
            get => (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
                WrapperPropertyOwner.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts))).Collection;
        }

        public IModelCollection<IProperty> Properties
        {
            // There is no cache field for Properties, so each read creates a new wrapping member
            // through the registry.
            get => Registry.CreateCollectionWrappingMember<WrapperProperties.IProperty, IProperty>(WrapperPropertyOwner.Properties, this, nameof(Properties)).Collection;
        }

        public IModelCollection<IPropertyOwnerScope> Scopes
        {
            get => (_scopesMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(
                WrapperPropertyOwner.Scopes, this, nameof(Scopes))).Collection;
        }

        public ISerialNumbers SerialNumbers
        {
            get => Registry.Factory.Create(WrapperViewpoint.SerialNumbers) as ISerialNumbers;
        }

        public bool IsInFavorites
        {
            get => WrapperViewpoint.IsInFavorites;
        }

        public Guid Id
        {
            get => WrapperViewpoint.Id;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject
        {
            // This and the following Wrapper* properties all return the same WrapperViewpoint
            // instance, typed as different interfaces.
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumberOwner WrapperSerialNumberOwner
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite
        {
            get => WrapperViewpoint;
        }

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent WrapperAbleToBeRecent
        {
            get => WrapperViewpoint;
        }

        #endregion
        #region Private fields

        /// <summary>
        /// These back the lazily built collections above and stay null until the matching property
        /// is first read.
        /// </summary>
        private ICollectionWrappingMember<IElement> _elementsMember;
        private ICollectionWrappingMember<IContract> _realizedContractsMember;
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;

        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

        #endregion

        #region Interface implementation

        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // contextGroup is ignored; the result is exactly what the options-only overload
            // returns.
            return GetProperties(options);
        }

        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Each call builds a fresh ModelCollection snapshot: options are converted to the
            // wrapper's enum, and every wrapper property is wrapped by the factory with a hard
            // cast, so a factory result that is not an IProperty throws InvalidCastException.
            List<WrapperProperties.IProperty> wrapperProperties = WrapperPropertyOwner.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var properties = new ModelCollection<IProperty>(SubscriptionsManager);
            properties.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));
            return properties;
        }

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // A default value proxy is created from the definition and assigned along with the
            // definition's default measure unit, or null when none is set. Both casts require the
            // argument to be the concrete PropertyDefinition class, otherwise they throw. The out
            // result of AssignPropertyValue is discarded.
            var calculatedValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            WrapperMeasureUnit defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperPropertyValueOwner, propertyDefinition.WrapperPropertyDefinition, calculatedValue, defaultMeasureUnit, out _);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Definitions are processed one at a time; if one throws, the remaining ones are
            // skipped and properties already created stay in place.
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Requires a concrete PropertyDefinition; the definition itself removes its property
            // from the wrapped viewpoint and reports the outcome.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperViewpoint);
        }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // The definition performs the assignment, receiving this viewpoint as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // Formula evaluation is delegated to the shared PropertyOwnerBehavior for this owner,
            // with a null second argument and false.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            // The uniqueness check is delegated to the definition, with this viewpoint passed as
            // the owner being checked.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IViewpointGroup OwnerGroup
        {
            get => Registry.Factory.Create(WrapperViewpoint.OwnerGroup) as IViewpointGroup;
            // The argument is already an IViewpointGroup, so overload resolution picks the private
            // MoveTo(IViewpointGroup), not the public favorites overload.
            set => MoveTo(value);
        }

        public void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber)
        {
            // The four numbers are forwarded unchanged to the wrapped serial-number owner.
            WrapperSerialNumberOwner.DirectSetSerialNumbers(vaultNumber, referenceNumber, catalogNumber, groupNumber);
        }

        public string GetDefaultLocation()
        {
            return WrapperLocateableApiObject.GetDefaultLocation();
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            WrapperPropertyValue wrapperPropertyValue = WrapperPropertyOwner.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(wrapperPropertyValue) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed on as null instead of being dereferenced, and the factory
            // result is cast with "as", so an unexpected type comes back as null.
            WrapperProperties.IProperty wrapperProperty = WrapperPropertyOwner.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            WrapperProperties.IProperty wrapperProperty = WrapperPropertyOwner.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // A null contract is forwarded as null; the realization found by the wrapper is
            // wrapped by the factory.
            WrapperContractRealization wrapperContractRealization = WrapperPropertyOwner.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        public bool CanRealizeContract(IContract contract)
        {
            return WrapperPropertyOwner.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperPropertyOwner.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperPropertyOwner.Realizes(contract?.WrapperContract);
        }

        public void MoveTo(IFavoritesStructureItem targetStructureItem)
        {
            // Moves within the favorites structure; a null target is forwarded as null. This is a
            // different operation from moving to a viewpoint group.
            WrapperAbleToBeFavorite.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem)
        {
            return WrapperAbleToBeFavorite.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public string GetElementFactoryLocation()
        {
            // Returns null rather than throwing when no wrapped viewpoint is present.
            return WrapperViewpoint?.GetElementFactoryLocation();
        }

        #endregion

        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
			// Base processing runs first. Static Equals tolerates null, so an event that is not a
			// PropertyEvent yields null, does not match, and raises nothing here.
			base.OnEventProcessingOverride(publisher, @event);

            if (Equals((@event as PropertyEvent)?.PropertyName, nameof(OwnerGroup)))
            {
				// Both properties read the same owner, so an OwnerGroup change must notify both of
				// them.
				OnPropertyChanged(nameof(OwnerBaseGroup));
				OnPropertyChanged(nameof(OwnerGroup));
			}
		}

		private void MoveTo(IViewpointGroup destinationGroup)
		{
			// The current group is captured before the move, because afterwards the wrapped
			// object's OwnerGroup would already point at the destination and the log would lose
			// the old name.
			var currentGroup = WrapperViewpoint.OwnerGroup;
            var newOwner = destinationGroup.WrapperViewpointGroup;

            // The move itself runs inside the logger's delegate, and the old and new group names
            // are supplied for the log entry.
            ViewpointLogger.LogMoving(() => WrapperViewpoint.MoveTo(newOwner), WrapperViewpoint, currentGroup.Name, newOwner.Name);
		}

        public void LinkElement(IElement element)
        {
            // The link is made from the element's side, with this viewpoint passed in.
            element.LinkViewpoint(this);
        }

        public void LinkElements(IEnumerable<IElement> elements)
        {
            // Elements are linked in sequence; a failure stops the loop and leaves the earlier
            // links in place.
            foreach (var element in elements)
            {
                LinkElement(element);
            }
        }

        public Protection GetProtection()
        {
            // The wrapper's protection value is cast directly to the FullMdm Protection enum.
            return (Protection)WrapperViewpoint.GetProtection();
        }

        public void UnlinkElement(IElement element)
        {
            // Unlinking is likewise performed by the element itself.
            element.UnlinkViewpoint(this);
        }

        public void UnlinkElements(IEnumerable<IElement> elements)
        {
            // Elements are unlinked in sequence; a failure leaves the earlier unlinks in effect.
            foreach (var element in elements)
            {
                UnlinkElement(element);
            }
        }

        public IViewpoint CopyTo(
            IViewpointGroup destinationGroup,
            string nameOfTheCopy,
            ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None)
        {
            // Options are converted to the wrapper's enum before copying. The copy runs inside the
            // logger, whose delegate ignores its parameter and passes null as the last CopyTo
            // argument. The wrapped copy is then turned into an IViewpoint by the factory.
            var coreOptions = EnumConverter.FromClassificationItemCopyingOptions(options);
            var copy = ViewpointLogger.LogCopying(
                _ => WrapperViewpoint.CopyTo(destinationGroup.WrapperViewpointGroup, nameOfTheCopy, coreOptions, null), WrapperViewpoint);

            return Registry.Factory.CreateViewpoint(copy);
        }

        /// <summary>
        /// Reports false when there is no wrapped viewpoint, and otherwise returns the wrapped
        /// object's IsAlive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperViewpoint?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, then the wrapped viewpoint; the wrapped step is
            // skipped when there is no wrapped viewpoint.
            base.WrapperSignAllDerived();
            WrapperViewpoint?.SignAllDerived();
        }
	}
}
