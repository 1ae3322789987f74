/*
 * Adapts a lower-level multi-cataloged item from the wrapper layer into the API object model. The
 * constructor stores that wrapper, subscribes to it and builds the object's identifier. Nearly
 * every member then forwards to the wrapper or to a behavior in Registry: API arguments are
 * swapped for their Wrapper* counterparts on the way in, and results are turned back into API
 * objects by Registry.Factory.Create with an "as" cast, so a result of another type comes back as
 * null. Collection-valued members are built on first use through EnsureCollectionMember and cached
 * in NonSerialized SoftReference fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

#nullable enable

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class MultiCatalogedItem : ApiObject, IMultiCatalogedItem
    {
        /// <summary>
        /// Passes the subscription manager, id mapper and registry to ApiObject, whose Registry and
        /// SubscriptionsManager are used throughout the class.
        /// </summary>
        public MultiCatalogedItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem wrapperMultiCatalogedItem, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // The wrapper must be assigned first, because the subscription and the identifier
            // below both read it.
            WrapperMultiCatalogedItem = wrapperMultiCatalogedItem;
            // Subscribes the base class's main property subscriber to the wrapper at high
            // priority.
            MainPropertySubscriber.SubscribeTo(WrapperMultiCatalogedItem, new SubscriptionInfo(SubscriptionPriority.High));

            // Looks up the ObjectType member by its literal name; if no member has that name,
            // Identifier is left as the base class sets it.
            if (Enum.TryParse<Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType>("MultiCatalogedItem", out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperMultiCatalogedItem.ObjectId);
            }
        }

        /// <summary>
        /// EnumConverter maps the wrapper's storage type onto the API ObjectStorageType.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => 
            EnumConverter.ToObjectStorageType(WrapperMultiCatalogedItem.StorageType);

        /// <summary>
        /// Write access is read live from the wrapper on every call, not cached.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperMultiCatalogedItem.WriteAccess;

        #region IPropertyOwner
        ///<inheritdoc cref="IPropertyOwner.GetProtection"/>
        public Protection GetProtection() => (Protection)this.WrapperMultiCatalogedItem.GetProtection();

        ///<inheritdoc cref="IPropertyOwner.GetProperties(IBaseGroup, PropertyCollectionOptions)"/>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default) =>
            GetProperties(options);

        ///<inheritdoc cref="IPropertyOwner.TileImage"/>
        public IImagePropertyValue? TileImage => Registry.Factory.Create(WrapperMultiCatalogedItem.TileImage?.Value) as IImagePropertyValue;

        ///<inheritdoc cref="IPropertyOwner.CreateOwnProperty(IPropertyDefinition)"/>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Asks the definition's wrapper for a default value proxy, so the new property starts
            // from the definition's default.
            var defaultPropertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // If the definition has no default measure unit, null is passed on as the unit.
            var defaultMeasureUnit = propertyDefinition.DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition)
                .AssignPropertyValue(
                    this.WrapperMultiCatalogedItem,
                    propertyDefinition.WrapperPropertyDefinition,
                    defaultPropertyValueProxy,
                    defaultMeasureUnit,
                    out var measureUnit);
        }

        ///<inheritdoc cref="IPropertyOwner.CreateOwnProperties(IEnumerable{IPropertyDefinition})"/>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Definitions are created one by one, in the order given; if one throws, the
            // properties created before it remain.
            foreach (var propertyDefinition in propertyDefinitions)
            {
                // Each call goes through the single-definition path, which casts to the concrete
                // PropertyDefinition class.
                CreateOwnProperty(propertyDefinition);
            }
        }

        ///<inheritdoc cref="IPropertyOwner.DeleteOwnProperty(IPropertyDefinition)"/>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The cast throws InvalidCastException for any IPropertyDefinition implementation that
            // is not PropertyDefinition.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(this.WrapperMultiCatalogedItem);
        }

        ///<inheritdoc cref="IPropertyOwner.AssignPropertyValue(IPropertyDefinition, IContract?, IPropertyValueData?)"/>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract? contract, IPropertyValueData? data)
            => definition.AssignPropertyValue(this, contract, data);

        ///<inheritdoc cref="IPropertyOwner.Evaluate()"/>
        public void Evaluate()
        {
            // Formula evaluation runs on the wrapper's property-owner view, with null as the
            // second argument.
            this.Registry.PropertyOwnerBehavior.EvaluateFormulas(this.WrapperPropertyOwner, null);
        }

        ///<inheritdoc cref="IPropertyOwner.CreateLinkableEndsTree(LinkDefClassificationTreeOptions, ISet{LinkEndMultiplicity}?)"/>
        public ILinkableEndsTree CreateLinkableEndsTree(Enums.LinkDefClassificationTreeOptions options = Enums.LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity>? showMultiplicities = null)
        {
            // Builds the raw tree from WrapperLinkable, which is the same wrapper object seen
            // through its ILinkable interface.
            var wrapperLinkableEndsTree = Registry.TreeRegistry.CreateLinkableEndsTree(this.WrapperLinkable, options, showMultiplicities);

            // Wraps the raw tree in its API counterpart through the factory.
            var linkableEndsTree = Registry.Factory.CreateLinkableEndsTree(wrapperLinkableEndsTree);

            return linkableEndsTree;
        }

        ///<inheritdoc cref="IPropertyOwner.IsValueValidByUniqueness(IPropertyDefinition, IContract?, IPropertyValueData?)"/>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract? contract, IPropertyValueData? valueData)
            => definition.IsValueValidByUniqueness(this, contract, valueData);
        #endregion
        #region ILinkable
        /// <summary>
        /// Same two-step pattern as CreateLinkableEndsTree: the tree registry builds a
        /// wrapper-level tree, then the factory wraps it.
        /// </summary>
        public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
        {
            // The element links tree is built from the wrapper item itself, using the options as
            // given.
            var wrapperLinksTree = this.Registry.TreeRegistry.CreateElementLinksTree(this.WrapperMultiCatalogedItem, options);

            // The factory turns the wrapper tree into the API IElementLinksTree.
            var linksTree = Registry.Factory.CreateElementLinksTree(wrapperLinksTree);

            return linksTree;
        }

        #region IPropertyOwner
        ///<inheritdoc cref="IPropertyOwner.RealizeContract(IContract)"/>
        public IContractRealization? RealizeContract(IContract contract)
        {
            // Unlike CanRealizeContract, this passes the API contract itself rather than its
            // WrapperContract to the registry behavior.
            var wrapperContractRealization = this.Registry.PropertyOwnerBehavior.RealizeContract(this.WrapperMultiCatalogedItem, contract);

            // Returns null when the factory result is not an IContractRealization.
            return this.Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        ///<inheritdoc cref="IPropertyOwner.DerealizeContract(IContract)"/>
        public bool DerealizeContract(IContract contract)
        {
            // Removal goes through the same registry behavior used for realization, with the API
            // contract.
            return this.Registry.PropertyOwnerBehavior.DerealizeContract(this.WrapperMultiCatalogedItem, contract);
        }

        ///<inheritdoc cref="IPropertyOwner.AddDynamicProperty(IContractPropertySource)"/>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            // The dynamic property is added by the registry behavior to the wrapper item.
            this.Registry.PropertyOwnerBehavior.AddDynamicProperty(this.WrapperMultiCatalogedItem, contractPropertySource);
        }
        #endregion

        ///<inheritdoc cref="ILinkable.LinkedElement"/>
        public IElement? LinkedElement => this.Registry.Factory.Create(WrapperMultiCatalogedItem.LinkedElement) as IElement;

        ///<inheritdoc cref="ILinkable.OwnerGroup"/>
        public IGroup? OwnerGroup => this.Registry.Factory.Create(WrapperMultiCatalogedItem.OwnerGroup) as IGroup;

        ///<inheritdoc cref="ILinkable.Links"/>
        public IModelCollection<ILink> Links => 
            Registry.Factory.EnsureCollectionMember(ref _linksMember, WrapperMultiCatalogedItem.Links, this, "Links").Collection;

        #endregion

        /// <summary>
        /// Cache for the Links collection member: filled by EnsureCollectionMember through the ref
        /// argument on first access, excluded from serialization, and marked MaybeNull because it
        /// is empty until then.
        /// </summary>
        [field: NonSerialized, MaybeNull]
        private SoftReference<ICollectionWrappingMember<ILink>> _linksMember;

        #region IAbleToHaveRole
        /// <summary>
        /// Marked as a role member for the metadata layer; returns null when the wrapper has no
        /// group property owner or the factory result is not an IGroupPropertyOwner.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IGroupPropertyOwner? GroupPropertyOwner => Registry.Factory.Create(this.WrapperMultiCatalogedItem.GroupPropertyOwner) as IGroupPropertyOwner;

        ///<inheritdoc cref="IAbleToHaveRole.MultiGroup"/>
        [MetaMemberType(MemberTypes.Role)]
        public IMultiGroup? MultiGroup => Registry.Factory.Create(this.WrapperMultiCatalogedItem.MultiGroup) as IMultiGroup;

        #endregion
        #region IAbleToHaveName
        /// <summary>
        /// Name is read live from the wrapper and may be null.
        /// </summary>
        public string? Name => WrapperMultiCatalogedItem.Name;
        #endregion
        #region IAbleToBeFavorite
        ///<inheritdoc cref="IAbleToBeFavorite.IsInFavorites"/>
        public bool IsInFavorites => WrapperMultiCatalogedItem.IsInFavorites;
        #endregion
        #region IAbleToHaveId
        /// <summary>
        /// The Guid comes straight from the wrapper; it is separate from the ObjectId used for
        /// Identifier.
        /// </summary>
        public Guid Id => WrapperMultiCatalogedItem.Id;
        #endregion

    #region CodeGenerationPart
        
      /// <summary>
      /// Four collection properties follow the Links pattern: each passes its wrapper collection,
      /// this owner and its own name to EnsureCollectionMember, and its wrapping member is cached
      /// in a matching NonSerialized SoftReference field declared on this line.
      /// </summary>
      public IModelCollection<IContract> RealizedContracts => Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, WrapperMultiCatalogedItem.RealizedContracts, this, "RealizedContracts").Collection ; public IModelCollection<IContract> AllContracts => Registry.Factory.EnsureCollectionMember(ref _allContractsMember, WrapperMultiCatalogedItem.AllContracts, this, "AllContracts").Collection ; public IModelCollection<IConcept> InheritedConcepts => Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, WrapperMultiCatalogedItem.InheritedConcepts, this, "InheritedConcepts").Collection ; public IModelCollection<IConcept> AutoAppointedConcepts => Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, WrapperMultiCatalogedItem.AutoAppointedConcepts, this, "AutoAppointedConcepts").Collection ; [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;  [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;  [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;  [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;     /// <summary>
        /// Все свойства объекта.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.EnsureCollectionWrappingMember(
            ref _propertiesMember,
            () => WrapperMultiCatalogedItem.Properties,
            this,
            "Properties")
            .Collection;

        /// <summary>
        /// Коллекция областей владельца свойства.
        /// </summary>
        public IModelCollection<IPropertyOwnerScope> Scopes => Registry.Factory.EnsureCollectionMember(
            ref _scopesMember,
            WrapperMultiCatalogedItem.Scopes,
            this,
            "Scopes")
            .Collection;

         /// <summary>
         /// Cache fields for Properties and Scopes. Properties is built by
         /// Registry.EnsureCollectionWrappingMember with a lambda, so the wrapper's Properties is
         /// read only when the member is built; Scopes passes the wrapper collection directly.
         /// </summary>
         [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;  [field: NonSerialized, MaybeNull] private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;
        /// <summary>
        /// The wrapped item is set only in the constructor; every Wrapper* interface property below
        /// returns this same object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem WrapperMultiCatalogedItem 
        { 
            get; 
        }

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable"/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkable WrapperLinkable => WrapperMultiCatalogedItem;
        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject"/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperMultiCatalogedItem;

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite"/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperMultiCatalogedItem;

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName"/>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperMultiCatalogedItem;

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent"/>
        public Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperMultiCatalogedItem;

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner"/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperMultiCatalogedItem;

        ///<inheritdoc cref="Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner"/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperMultiCatalogedItem;
    #endregion

        ///<inheritdoc cref="ILinkable.GetLinkInstance(ILink)"/>
        public ILinkInstance? GetLinkInstance(ILink link)
        {
            // A null link is passed on to the wrapper as null; the wrapper decides what that
            // returns.
            var wrapperLinkInstance = this.WrapperMultiCatalogedItem.GetLinkInstance(link?.WrapperLink);

            // Returns null when there is no link instance or the factory result has another type.
            return this.Registry.Factory.Create(wrapperLinkInstance) as ILinkInstance;
        }

        ///<inheritdoc cref="ILinkable.GetLink"/> 
        public ILink? GetLink(ILinkDefinitionEnd linkDefinitionEnd)
        {
            // A null end is passed to the wrapper as a null WrapperLinkDefinitionEnd.
            var wrapperLink = this.WrapperMultiCatalogedItem.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd);

            // Converted with an "as" cast, so a result that is not an ILink comes back as null.
            return this.Registry.Factory.Create(wrapperLink) as ILink;
        }

        ///<inheritdoc cref="IAbleToBeFavorite.MoveTo"/>
        public void MoveTo(IFavoritesStructureItem? targetStructureItem)
        {
            // A null target passes null to the wrapper; how that is handled is up to the wrapper.
            this.WrapperMultiCatalogedItem.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        ///<inheritdoc cref="IAbleToBeFavorite.CanMoveTo"/>
        public bool CanMoveTo(IFavoritesStructureItem? targetStructureItem)
        {
            // Call this before MoveTo to check that the target is acceptable; null is passed
            // through in the same way.
            return this.WrapperMultiCatalogedItem.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        ///<inheritdoc cref="ILocateableApiObject.GetDefaultLocation()"/>
        public string GetDefaultLocation()
        {
            // The location string is returned unchanged from the wrapper.
            return WrapperMultiCatalogedItem.GetDefaultLocation();
        }

        ///<inheritdoc cref="IPropertyOwner.CanRealizeContract(IContract)"/>
        public bool CanRealizeContract(IContract contract)
        {
            // Checks against the contract's wrapper, so a null contract reaches the wrapper as
            // null.
            return this.WrapperMultiCatalogedItem.CanRealizeContract(contract?.WrapperContract);
        }

        ///<inheritdoc cref="IPropertyOwner.CanDerealizeContract(IContract)"/>
        public bool CanDerealizeContract(IContract contract)
        {
            // Same null handling as CanRealizeContract.
            return this.WrapperMultiCatalogedItem.CanDerealizeContract(contract?.WrapperContract);
        }

        ///<inheritdoc cref="IPropertyOwner.Realizes(IContract)"/>
        public bool Realizes(IContract contract)
        {
            // Asks the wrapper whether it already realizes the contract's wrapper.
            return this.WrapperMultiCatalogedItem.Realizes(contract?.WrapperContract);
        }

        ///<inheritdoc cref="IPropertyOwner.GetProperties(PropertyCollectionOptions)"/>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Converts the API options to wrapper options before querying.
            var wrapperProperties = WrapperMultiCatalogedItem.GetProperties(options.FromPropertyCollectionOptions());
            // A new ModelCollection is built on every call and is not cached, unlike Properties.
            var model = new ModelCollection<IProperty>(SubscriptionsManager);
            // Select is deferred, so items are converted while Assign enumerates them; the direct
            // (IProperty) cast throws InvalidCastException for any factory result of another type,
            // unlike the "as" casts elsewhere.
            model.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));

            return model;
        }

        ///<inheritdoc cref="IPropertyOwner.GetPropertyValue(string)"/>
        public IPropertyValue? GetPropertyValue(string propDefCode)
        {
            // Looks the value up by property definition code.
            var wrapperPropertyValue = this.WrapperMultiCatalogedItem.GetPropertyValue(propDefCode);

            // Returns null when no value is found or the factory result is not an IPropertyValue.
            return Registry.Factory.Create(wrapperPropertyValue) as IPropertyValue;
        }

        ///<inheritdoc cref="IPropertyOwner.GetProperty(string,IContract?,bool)"/>
        public IProperty? GetProperty(string propDefCode, IContract? contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed as null; ignoreEvents is forwarded unchanged.
            var wrapperProperty = this.WrapperMultiCatalogedItem.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);

            // The factory result is narrowed with "as", giving null for anything that is not an
            // IProperty.
            return this.Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        ///<inheritdoc cref="IPropertyOwner.GetProperty(IPropertyQualifier,bool)"/>
        public IProperty? GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier reaches the wrapper as null.
            var wrapperProperty = this.WrapperMultiCatalogedItem.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);

            // Same conversion as the code-based overload.
            return Registry.Factory.Create(wrapperProperty) as IProperty;
        }

        ///<inheritdoc cref="IPropertyOwner.GetContractRealization(IContract)"/>
        public IContractRealization? GetContractRealization(IContract contract)
        {
            // Looks up the existing realization; it does not create one, unlike RealizeContract.
            var wrapperContractRealization = this.WrapperMultiCatalogedItem.GetContractRealization(contract?.WrapperContract);

            // Returns null when the contract is not realized or the result has another type.
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        ///<inheritdoc/>
        public override bool WrapperIsAlive() => WrapperMultiCatalogedItem?.IsAlive == true;

        ///<inheritdoc/>
        public override void WrapperSignAllDerived()
        {
            // The base class's derived members are signed first, then the wrapper's own.
            base.WrapperSignAllDerived();
            // The null-conditional call skips the wrapper when it is null.
            WrapperMultiCatalogedItem?.SignAllDerived();
        }
    }
}
