/*
 * Adapts one wrapper-level viewpoint object to the API IViewpoint interface. Most members forward
 * to WrapperViewpoint and turn what it returns into API objects through Registry.Factory. Changes
 * to UniqueId and Name, and copying, deleting and moving to another group, do not act on the
 * wrapper directly. They pass a delegate to ViewpointLogger, which receives the delegate together
 * with the affected values. Collection members are built through the factory or registry and kept
 * in SoftReference fields between accesses. The constructor subscribes MainPropertySubscriber to
 * the wrapper, and OnEventProcessingOverride turns owner-group events into change notifications.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Tools;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

using System;
using System.Collections.Generic;
using System.Linq;

using Event = Welletec.Polynom.Common.Subscriptions.Event;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
	internal partial class Viewpoint: ApiObject, IViewpoint
	{
        /// <summary>
        /// Each of these fields caches the collection wrapping member for one collection property.
        /// It is passed by ref to EnsureCollectionMember or EnsureCollectionWrappingMember, so the
        /// member can be kept between accesses instead of being built again.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IElement>> _elementsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

        /// <summary>
        /// Stores the wrapper before subscribing, because the subscription and the identifier both
        /// read WrapperViewpoint.
        /// </summary>
        public Viewpoint(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint wrapperViewpoint, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(subscriptionsManager, objectIdMapper, registry)
		{
            WrapperViewpoint = wrapperViewpoint;

            MainPropertySubscriber.SubscribeTo(WrapperViewpoint);

            // Identifier is set only if Enums.ObjectType has a member named "Viewpoint". Otherwise
            // TryParse fails and Identifier keeps whatever the base class left in it.
            if(Enum.TryParse("Viewpoint", out Enums.ObjectType objectTypeValue))
                Identifier = new ApiObjectIdentifier(objectTypeValue, WrapperViewpoint.ObjectId);
        }

        /// <summary>
        /// Read from the registry on every access rather than stored in this object.
        /// </summary>
        private ViewpointLogger ViewpointLogger => Registry.EventLoggersSource.ViewpointLogger;
        
        public string DisplayName => WrapperViewpoint.Name;

        #region IApiEntity implementation

        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperViewpoint.StorageType);

        public override bool WrapperWriteAccess => WrapperViewpoint.WriteAccess;
        #endregion

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint WrapperViewpoint { get; }

        #region IElementFromFactoryBase implementation
        public string UniqueId
        {
            get => WrapperViewpoint.UniqueId;
            // Compares with the current wrapper value and logs the edit only when the value
            // differs, so assigning an equal string does nothing. The setter never writes the
            // wrapper itself: the lambda handed to LogPropertyEditing performs the assignment, and
            // its second parameter is ignored.
            set
            {
                var oldValue = UniqueId;
                var newValue = value;

                if (oldValue != newValue)
                    ViewpointLogger.LogPropertyEditing(
                        (viewpoint, _, newValue) => viewpoint.UniqueId = newValue,
                        WrapperViewpoint,
                        StringResources.UniqueId,
                        oldValue,
                        newValue);
            }
        }

        public string Name
        {
            get => WrapperViewpoint.Name;
            // Follows the same pattern as UniqueId. For example, renaming "A" to "B" passes "A"
            // and "B" to the logger, while renaming "A" to "A" skips the call.
            set
            {
                var oldValue = Name;
                var newValue = value;

                if (oldValue != newValue)
                    ViewpointLogger.LogPropertyEditing(
                        (viewpoint, _, newValue) => viewpoint.Name = newValue,
                        WrapperViewpoint,
                        StringResources.Name,
                        oldValue,
                        newValue);
            }
        }

        /// <summary>
        /// Linking is done on the element side through element.LinkViewpoint, with this viewpoint
        /// as the argument.
        /// </summary>
        public void LinkElement(IElement element)
        {
            element.LinkViewpoint(this);
        }

        /// <summary>
        /// Links the elements one at a time. If one call throws, the elements linked before it stay
        /// linked.
        /// </summary>
        public void LinkElements(IEnumerable<IElement> elements)
        {
            foreach (var element in elements)
                LinkElement(element);
        }

        /// <summary>
        /// Plain cast, so it relies on the wrapper's protection values matching the numeric values
        /// of Enums.Protection.
        /// </summary>
        public Enums.Protection GetProtection()
        {
            return (Enums.Protection)WrapperViewpoint.GetProtection();
        }

        /// <summary>
        /// Unlinking is the mirror of LinkElement and goes through element.UnlinkViewpoint.
        /// </summary>
        public void UnlinkElement(IElement element)
        {
            element.UnlinkViewpoint(this);
        }

        public void UnlinkElements(IEnumerable<IElement> elements)
        {
            foreach (var element in elements)
                UnlinkElement(element);
        }

        #endregion

        #region ITemplate implementation

        /// <summary>
        /// Converts the API copying options to the wrapper form, then runs the wrapper copy inside
        /// LogCopying. The copied wrapper viewpoint that comes back is wrapped with
        /// Registry.Factory.CreateViewpoint. The destination group is dereferenced inside the
        /// delegate, so it must be non-null.
        /// </summary>
        public IViewpoint CopyTo(IViewpointGroup destinationGroup, string nameOfTheCopy, Enums.ClassificationItemCopyingOptions options = Enums.ClassificationItemCopyingOptions.None)
        {
            var coreOptions = EnumConverter.FromClassificationItemCopyingOptions(options);

            var resultViewpoint = ViewpointLogger.LogCopying(_ => 
                WrapperViewpoint.CopyTo(destinationGroup.WrapperViewpointGroup, nameOfTheCopy, coreOptions),
                WrapperViewpoint);

            return Registry.Factory.CreateViewpoint(resultViewpoint);
        }

        /// <summary>
        /// contextGroup is ignored; the call is the same as GetProperties(options).
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, Enums.PropertyCollectionOptions options = Enums.PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        /// <summary>
        /// Casts the argument to the concrete PropertyDefinition, so any other IPropertyDefinition
        /// implementation throws InvalidCastException. It then builds a default value proxy from
        /// the definition and assigns it to this viewpoint. The measure unit is null when the
        /// definition has no default unit, and the unit returned through the out parameter is
        /// discarded.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var definition = (PropertyDefinition)propertyDefinition;

            var defaultValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();

            var defaultMeasureUnit = definition.DefaultMeasureUnit?.WrapperMeasureUnit;

            definition.AssignPropertyValue(WrapperViewpoint, propertyDefinition.WrapperPropertyDefinition, defaultValue, 
                    defaultMeasureUnit, out Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit _);
        }

        /// <summary>
        /// Stops at the first definition that throws; the properties created before it remain.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var definition in propertyDefinitions)
                CreateOwnProperty(definition);
        }

        /// <summary>
        /// Deletion is done by the concrete PropertyDefinition, which needs the same cast as
        /// CreateOwnProperty.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperViewpoint);
        }

        [GenerationOptionsAttribute(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // The definition does the assigning, with this viewpoint as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // WrapperPropertyOwner is WrapperViewpoint itself, so the formulas evaluated are the
            // ones on this viewpoint.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        #endregion
        #region IBaseGroupMember implementation

        /// <summary>
        /// The getter wraps the wrapper's owner group through the factory. Because of the `as`
        /// cast, a factory result that is not an IViewpointGroup comes back as null.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IViewpointGroup OwnerGroup
        {
            get => Registry.Factory.Create(WrapperViewpoint.OwnerGroup) as IViewpointGroup;
            // Overload resolution picks the private MoveTo(IViewpointGroup) here, because the
            // value is typed IViewpointGroup.
            set => MoveTo(value);            
        }

        public IBaseGroup OwnerBaseGroup
        {
            // Reaches OwnerBaseGroup through the wrapper's IBaseGroupMember interface rather than
            // through the viewpoint-specific OwnerGroup.
            get => Registry.Factory.Create(((Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember)WrapperViewpoint).OwnerBaseGroup) as IBaseGroup;
            // A base group that is not an IViewpointGroup reaches MoveTo as null.
            set => MoveTo(value as IViewpointGroup);
        }

        #endregion
        #region IOwnerViewpoint implementation
        /// <summary>
        /// Hands the factory the image value, or null when the wrapper has no tile image.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperViewpoint.TileImage?.Value) as IImagePropertyValue;

        public void Delete()
        {
            // Deletion runs inside LogDeleting, which receives the deleting delegate and the
            // wrapper.
            ViewpointLogger.LogDeleting(() => WrapperViewpoint.Delete(), WrapperViewpoint);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // The registry's property-owner behavior performs the realization; its result is
            // wrapped as an IContractRealization, which is null if the factory result has another
            // type.
            var contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperViewpoint, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperViewpoint, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperViewpoint, contractPropertySource);
        }

        [GenerationOptionsAttribute(GenerationOptions.IsRtf)]
        public string Description { get => WrapperViewpoint.Description; set => WrapperViewpoint.Description = value; }

        /// <summary>
        /// Each access passes the wrapper's current Elements collection and the cached field to
        /// EnsureCollectionMember, then returns that member's Collection. The same pattern applies
        /// to the next four collections and to Scopes.
        /// </summary>
        public IModelCollection<IElement> Elements => 
            Registry.Factory.EnsureCollectionMember(ref _elementsMember, WrapperViewpoint.Elements, this, nameof(Elements)).Collection;

        public IModelCollection<IContract> RealizedContracts => 
            Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, WrapperViewpoint.RealizedContracts, this, nameof(RealizedContracts)).Collection;

        public IModelCollection<IContract> AllContracts => 
            Registry.Factory.EnsureCollectionMember(ref _allContractsMember, WrapperViewpoint.AllContracts, this, nameof(AllContracts)).Collection;

        public IModelCollection<IConcept> InheritedConcepts => 
            Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, WrapperViewpoint.InheritedConcepts, this, nameof(InheritedConcepts)).Collection;
        
        public IModelCollection<IConcept> AutoAppointedConcepts => 
            Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, WrapperViewpoint.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)).Collection;
        /// <summary>
        /// Unlike the other collections, this goes through Registry.EnsureCollectionWrappingMember
        /// and passes a delegate. So WrapperViewpoint.Properties is not read as an argument on
        /// every access.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => WrapperViewpoint.Properties, this, nameof(Properties)).Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes => Registry.Factory.EnsureCollectionMember(ref _scopesMember, WrapperViewpoint.Scopes, this, nameof(Scopes)).Collection;
        public ISerialNumbers SerialNumbers => Registry.Factory.Create(WrapperViewpoint.SerialNumbers) as ISerialNumbers;
        #endregion

        public bool IsInFavorites => WrapperViewpoint.IsInFavorites;

        public Guid Id => WrapperViewpoint.Id;

        #region IApiObject implementation
        /// <summary>
        /// This property and the Wrapper* properties after it all return the same wrapper object,
        /// typed as different wrapper interfaces.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumberOwner WrapperSerialNumberOwner => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperViewpoint;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperViewpoint;

        public void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber)
        {
            // Passes the four numbers straight to the wrapper, without going through the event
            // logger as the Name and UniqueId edits do.
            WrapperViewpoint.DirectSetSerialNumbers(vaultNumber, referenceNumber, catalogNumber, groupNumber);
        }

        public string GetDefaultLocation()
        {
            return WrapperViewpoint.GetDefaultLocation();
        }
        #endregion

        #region IPropertyValueOwner implementation
        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            // Looks the value up by property definition code, then wraps it; a factory result that
            // is not an IPropertyValue becomes null.
            var propertyValue = WrapperViewpoint.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(propertyValue) as IPropertyValue;
        }
        #endregion

        #region IPropertyOwner implementation

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed on to the wrapper as null.
            var propertyCore = WrapperViewpoint.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);

            return Registry.Factory.Create(propertyCore) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier is passed on to the wrapper as null.
            var propertyCore = WrapperViewpoint.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);

            return Registry.Factory.Create(propertyCore) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // A null contract is passed on as null, and the wrapper's result is wrapped through
            // the factory.
            var contractRealizationCore = WrapperViewpoint.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(contractRealizationCore) as IContractRealization;
        }

        /// <summary>
        /// This check, CanDerealizeContract and Realizes all forward to the wrapper, passing null
        /// for a null contract.
        /// </summary>
        public bool CanRealizeContract(IContract contract)
        {
            return WrapperViewpoint.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperViewpoint.CanDerealizeContract(contract?.WrapperContract);
        }
        
        public bool Realizes(IContract contract)
        {
            return WrapperViewpoint.Realizes(contract?.WrapperContract);
        }

        /// <summary>
        /// Builds a new ModelCollection on every call rather than using the cached Properties
        /// member. Each item is wrapped through the factory with a direct cast, so an item whose
        /// wrapper is not an IProperty throws InvalidCastException.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(Enums.PropertyCollectionOptions options = Enums.PropertyCollectionOptions.Default)
        {
            var properties = WrapperViewpoint.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var modelCollection = new ModelCollection<IProperty>(SubscriptionsManager);
            modelCollection.Assign(properties.Select(item => (IProperty)Registry.Factory.Create(item)));

            return modelCollection;
        }
        #endregion
        #region IFavoritesStructureItem implementation
        /// <summary>
        /// Public favorites overload; it is separate from the private MoveTo(IViewpointGroup) that
        /// changes the owner group.
        /// </summary>
        public void MoveTo(IFavoritesStructureItem targetStructureItem)
        {
            WrapperViewpoint.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem)
        {
            return WrapperViewpoint.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        /// <summary>
        /// Runs the base processing first. The static Equals yields false when the event is not a
        /// PropertyEvent, because the cast then gives null. An owner-group change raises
        /// notifications for both OwnerBaseGroup and OwnerGroup, since both read the same owner.
        /// </summary>
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            base.OnEventProcessingOverride(publisher, @event);

            if (Equals((@event as Welletec.Polynom.Wrapper.Common.Extensions.Model.Events.PropertyEvent)?.PropertyName, "OwnerGroup"))
            {
                OnPropertyChanged(nameof(OwnerBaseGroup));
                OnPropertyChanged(nameof(OwnerGroup));
            }
        }

        /// <summary>
        /// The source group is read before the move, because after the move the wrapper's
        /// OwnerGroup is the destination. Its name and the destination's name go to LogMoving. A
        /// null destinationGroup throws when its wrapper group is read.
        /// </summary>
        private void MoveTo(IViewpointGroup destinationGroup)
        {
            var sourceGroup = WrapperViewpoint.OwnerGroup;

            var newOwner = destinationGroup.WrapperViewpointGroup;

            ViewpointLogger.LogMoving(() => 
                WrapperViewpoint.MoveTo(newOwner),
                WrapperViewpoint,
                sourceGroup.Name,
                newOwner.Name);
        }
        #endregion
        public override bool WrapperIsAlive()
        {
            // Reports false when there is no wrapper as well as when the wrapper is not alive.
            return WrapperViewpoint?.IsAlive ?? false;
        }

        #region ISignable implementation

        public override void WrapperSignAllDerived()
        {
            // Runs the base signing before signing the wrapper's derived items; nothing on the
            // wrapper is signed if WrapperViewpoint is null.
            base.WrapperSignAllDerived();

            WrapperViewpoint?.SignAllDerived();
        }
        #endregion ISignable implementation

        #region IAbleToHaveElementFactoryLocation implentation

        public string GetElementFactoryLocation()
        {
            // Returns null when there is no wrapper.
            return WrapperViewpoint?.GetElementFactoryLocation();
        }

        #endregion IAbleToHaveElementFactoryLocation implentation

        /// <summary>
        /// Returns the same wrapper object, typed as IAbleToBeRecent.
        /// </summary>
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperViewpoint;
    }
}
