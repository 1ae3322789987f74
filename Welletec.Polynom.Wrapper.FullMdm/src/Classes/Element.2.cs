using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using CommonModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using PropertiesModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using SecurityModel = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Element : ApiObject, IElement
    {
        public Element(PropertiesModel.StandardReferences.IElement wrapperElement, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperElement = wrapperElement;
            MainPropertySubscriber.SubscribeTo(WrapperElement, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Default);
            if (Enum.TryParse("Element", out FullMdm.Enums.ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, (WrapperElement as IIdentificable).ObjectId);
        }

        private ElementLogger ElementLogger => Registry.EventLoggersSource.ElementLogger;

        private DocumentOwnerLogger DocumentOwnerLogger => Registry.EventLoggersSource.DocumentOwnerLogger;
        #region Implementation of IElement

        public override FullMdm.Enums.ObjectStorageType WrapperStorageType =>
            EnumConverter.ToObjectStorageType(WrapperElement.StorageType);

        public override bool WrapperWriteAccess => WrapperElement.WriteAccess;


        public string Name
        {
            get => WrapperElement.Name;
            set
            {
                var oldValue = Name;
                var newValue = value;
                if (oldValue != newValue)
                    ElementLogger.LogPropertyEditing(
                        (element, _, newValue) => element.Name = newValue,
                        WrapperElement,
                        StringResources.Name,
                        oldValue,
                        newValue);
            }
        }

        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperElement.Description;
            set
            {
                var oldValue = Description;
                var newValue = value;
                if (oldValue != newValue)
                    ElementLogger.LogPropertyEditingWithoutValues(
                        (element, _, newValue) => element.Description = newValue,
                        WrapperElement,
                        StringResources.Description,
                        oldValue,
                        newValue);
                WrapperElement.Description = value;
            }
        }

        public string UniqueId
        {
            get => WrapperElement.UniqueId;
            set
            {
                var oldValue = UniqueId;
                var newValue = value;
                if (oldValue != newValue)
                {
                    ElementLogger.LogPropertyEditing(
                        (element, _, newValue) => element.UniqueId = newValue,
                        WrapperElement,
                        StringResources.UniqueId,
                        oldValue,
                        newValue);
                }
            }
        }

        public Protection GetProtection() => (Protection)WrapperElement.GetProtection();

        public IElement CopyTo(IGroup destinationGroup, string nameOfTheCopy,
            ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None)
        {
            var wrapperOptions = EnumConverter.FromClassificationItemCopyingOptions(options);
            var copy = ElementLogger.LogCopying(
                item => (PropertiesModel.StandardReferences.IElement)item.CopyTo(destinationGroup.WrapperGroup, nameOfTheCopy, wrapperOptions, null, false),
                WrapperElement);
            return Registry.Factory.CreateElement(copy);
        }

        public void LinkViewpoint(IViewpoint viewpoint) => ElementLogger.LogViewpointLinking(
            () => viewpoint.WrapperViewpoint.LinkViewpointToClassificationItem(WrapperElement),
            WrapperElement,
            viewpoint.WrapperViewpoint);

        public void LinkViewpoints(IEnumerable<IViewpoint> viewpoints)
        {
            foreach (var viewpoint in viewpoints)
                LinkViewpoint(viewpoint);
        }

        public void UnlinkViewpoint(IViewpoint viewpoint) => ElementLogger.LogViewpointUnlinking(
            () => viewpoint.WrapperViewpoint.UnlinkViewpointFromClassificationItem(WrapperElement),
            WrapperElement,
            viewpoint.WrapperViewpoint);

        public void UnlinkViewpoints(IEnumerable<IViewpoint> viewpoints)
        {
            foreach (var viewpoint in viewpoints)
                UnlinkViewpoint(viewpoint);
        }

        public string GetBOSimpleLocation()
        {
            var partLibComponentLibConcept =
                Registry.PropertiesModelRegistry.ConceptsPackageRegistry.PartLibComponentLibConcept;
            var result = string.Empty;

            if (WrapperElement.Realizes(partLibComponentLibConcept))
            {
                var locationPropertyQualifier =
                    Registry.PropertiesModelRegistry.OwnershipPackageRegistry.DetectNotLinkedPropertyQualifier(
                        partLibComponentLibConcept,
                        Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry
                            .PartLibLocationPropDef);

                result = (GetProperty(locationPropertyQualifier)?.Value as PropertiesModel.BaseProperties.TextBasedProperties.IStringPropertyValue)?.Value;
            }

            return !string.IsNullOrEmpty(result)
                ? $"{GlobalConsts.BoSimple}{GlobalConsts.BoSimpleLocationDelimiter}{WrapperElement.UniqueId}{GlobalConsts.BoSimpleLocationDelimiter}{result}"
                : $"{GlobalConsts.BoSimple}{GlobalConsts.BoSimpleLocationDelimiter}{WrapperElement.UniqueId}";
        }

        public IStringAttribute CreateExtraLocation(string extraLocation)
        {
            var stringAttribute = ElementLogger.LogAddingExtraLocation(
                () => WrapperElement.AddExtraLocation(extraLocation),
                WrapperElement,
                extraLocation);
            return (IStringAttribute)Registry.Factory.Create(stringAttribute);
        }

        public void MoveTo(IGroup destinationGroup) => MoveTo(destinationGroup.WrapperGroup);
        public bool CanMoveTo(IGroup destinationGroup) => WrapperElement.CanMoveTo(destinationGroup.WrapperGroup);

        #endregion

        #region Implementation of IPropertyOwner

        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup,
            PropertyCollectionOptions options = PropertyCollectionOptions.Default) => GetProperties(options);

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var propertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var defaultMeasureUnit =
                (propertyDefinition as PropertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

            (propertyDefinition as PropertyDefinition).AssignPropertyValue(WrapperPropertyValueOwner,
                propertyDefinition.WrapperPropertyDefinition,
                propertyValueProxy,
                defaultMeasureUnit,
                out _);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var def in propertyDefinitions)
            {
                CreateOwnProperty(def);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition) =>
            (propertyDefinition as PropertyDefinition).DeleteOwnProperty(WrapperElement);


        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract,
            IPropertyValueData data) => definition.AssignPropertyValue(this, contract, data);


        public void Evaluate() => Registry.PropertyOwnerBehavior.EvaluateFormulas(
            WrapperPropertyOwner,
            null,
            false);

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData) => definition.IsValueValidByUniqueness(this, contract, valueData);

        #endregion

        #region Implementation of IDocumentOwner

        public void LinkDocument(IDocument document) => DocumentOwnerLogger.LogDocumentLinking(
            () => document.WrapperDocument.LinkDocumentToOwner(WrapperDocumentOwner),
            WrapperDocumentOwner,
            document.WrapperDocument);

        public bool UnlinkDocument(IDocument document)
        {
            var result = false;
            DocumentOwnerLogger.LogDocumentUnlinking(
                () => result = document.WrapperDocument.UnlinkDocumentFromOwner(WrapperDocumentOwner),
                WrapperDocumentOwner,
                document.WrapperDocument);
            return result;
        }

        #endregion

        #region Implementation of ILinkable

        public ILinkableEndsTree CreateLinkableEndsTree(
            LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None,
            ISet<LinkEndMultiplicity> showMultiplicities = null)
        {
            var linkableEndsTree = Registry.TreeRegistry.CreateLinkableEndsTree(WrapperLinkable, options, showMultiplicities);
            return Registry.Factory.CreateLinkableEndsTree(linkableEndsTree);
        }

        public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
        {
            var elementLinksTree = Registry.TreeRegistry.CreateElementLinksTree(WrapperElement, options);
            return Registry.Factory.CreateElementLinksTree(elementLinksTree);
        }


        #endregion

        #region Implementation of IGroupPropertyOwner

        [MetaMemberType(MemberTypes.Role)]
        public IGroup OwnerGroup
        {
            get => Registry.Factory.CreateGroup(WrapperElement.OwnerGroup);

            set => MoveTo(value?.WrapperGroup);
        }
        #endregion

        #region Overrides of ApiObject

        
        public override bool WrapperIsAlive() => WrapperElement?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperElement?.SignAllDerived();
        }

        #endregion

        #region Implementation of IAbleToHaveElementFactoryLocation

        public string GetElementFactoryLocation() => WrapperElement?.GetElementFactoryLocation();

        #endregion

        #region Implementation of IBaseGroupMember

        public IBaseGroup OwnerBaseGroup
        {
            get => Registry.Factory.Create(WrapperElement.OwnerBaseGroup) as IBaseGroup;

            set => MoveTo(value?.WrapperBaseGroup as PropertiesModel.Catalogization.IMultiGroup);
        }

        #endregion

        #region Implementation of IElement

        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperPropertyOwner.TileImage?.Value) as IImagePropertyValue;

        public void Delete() => ElementLogger.LogDeleting(() => WrapperElement.Delete(), WrapperElement);

        public IContractRealization RealizeContract(IContract contract) => Registry.Factory.Create(Registry.PropertyOwnerBehavior.RealizeContract(WrapperElement, contract)) as IContractRealization;

        public bool DerealizeContract(IContract contract) =>
            Registry.PropertyOwnerBehavior.DerealizeContract(WrapperElement, contract);

        #region TypedCollectionsImplementations

        // <autogeneratedTypedMembers

        public IModelCollection<IContract> RealizedContracts =>
        (_realizedContractsMember ?? (_realizedContractsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Contracts.IContract, IContract>(WrapperElement.RealizedContracts, this, "RealizedContracts"))).Collection;
        public IModelCollection<IContract> AllContracts =>
        (_allContractsMember ?? (_allContractsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Contracts.IContract, IContract>(WrapperElement.AllContracts, this, "AllContracts"))).Collection;
        public IModelCollection<IConcept> InheritedConcepts =>
        (_inheritedConceptsMember ?? (_inheritedConceptsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Concepts.IConcept, IConcept>(WrapperElement.InheritedConcepts, this, "InheritedConcepts"))).Collection;
        public IModelCollection<IConcept> AutoAppointedConcepts =>
        (_autoAppointedConceptsMember ?? (_autoAppointedConceptsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Concepts.IConcept, IConcept>(WrapperElement.AutoAppointedConcepts, this, "AutoAppointedConcepts"))).Collection;
        public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<PropertiesModel.Ownership.OwnerProperties.IProperty, IProperty>(
            WrapperElement.Properties, this, "Properties")
            .Collection;

        public void AddDynamicProperty(IContractPropertySource contractPropertySource) => Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperElement, contractPropertySource);

        public Applicability Applicability
        {
            get => EnumConverter.ToApplicability(WrapperElement.Applicability);

            set => WrapperElement.Applicability = EnumConverter.FromApplicability(value);
        }
        public IElement LinkedElement => Registry.Factory.Create(WrapperElement.LinkedElement) as IElement;
        public IModelCollection<IPropertyOwnerScope> Scopes =>
        (_scopesMember ?? (_scopesMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Scopes.IOwnerScope, IPropertyOwnerScope>(WrapperElement.Scopes, this, "Scopes"))).Collection;
        public IModelCollection<IBaseGroup> ParentGroups =>
        (_parentGroupsMember ?? (_parentGroupsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Catalogization.IMultiGroup, IBaseGroup>(WrapperElement.ParentGroups, this, "ParentGroups"))).Collection;
        public IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems =>
        (_restrictedListItemsMember ?? (_restrictedListItemsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.RestrictedLists.IRestrictedListGroupPropertyOwnerItem, IRestrictedListGroupPropertyOwnerItem>(WrapperElement.RestrictedListItems, this, "RestrictedListItems"))).Collection;
        public IModelCollection<ILink> Links =>
        (_linksMember ?? (_linksMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Links.ILink, ILink>(WrapperElement.Links, this, "Links"))).Collection;
        public IModelCollection<IViewpoint> Viewpoints =>
        (_viewpointsMember ?? (_viewpointsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Viewpoints.IViewpoint, IViewpoint>(WrapperElement.Viewpoints, this, "Viewpoints"))).Collection;
        public IModelCollection<ILinkDefinitionEnd> AvailableLinkDefinitionEndsForCompatibilitySearch =>
        (_availableLinkDefinitionEndsForCompatibilitySearchMember ?? (_availableLinkDefinitionEndsForCompatibilitySearchMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Links.ILinkDefinitionEnd, ILinkDefinitionEnd>(WrapperElement.AvailableLinkDefinitionEndsForCompatibilitySearch, this, "AvailableLinkDefinitionEndsForCompatibilitySearch"))).Collection;
        public IModelCollection<IOwnedDocument> AllDocuments =>
        (_allDocumentsMember ?? (_allDocumentsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Documents.IOwnedDocument, IOwnedDocument>(WrapperElement.AllDocuments, this, "AllDocuments"))).Collection;
        public IModelCollection<IDocument> Documents =>
        (_documentsMember ?? (_documentsMember =
        Registry.Factory.CreateCollectionMember<PropertiesModel.Documents.IDocument, IDocument>(WrapperElement.Documents, this, "Documents"))).Collection;
        public IModelCollection<IStringAttribute> ExtraLocations =>
        (_extraLocationsMember ?? (_extraLocationsMember =
        Registry.Factory.CreateCollectionMember<CommonModel.StringAttributes.IStringAttribute, IStringAttribute>(WrapperElement.ExtraLocations, this, "ExtraLocations"))).Collection;
        // autogeneratedTypedMembers>
        private ICollectionWrappingMember<IContract> _realizedContractsMember;
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;
        private ICollectionWrappingMember<IBaseGroup> _parentGroupsMember;
        private ICollectionWrappingMember<IRestrictedListGroupPropertyOwnerItem> _restrictedListItemsMember;
        private ICollectionWrappingMember<ILink> _linksMember;
        private ICollectionWrappingMember<IViewpoint> _viewpointsMember;
        private ICollectionWrappingMember<ILinkDefinitionEnd> _availableLinkDefinitionEndsForCompatibilitySearchMember;
        private ICollectionWrappingMember<IOwnedDocument> _allDocumentsMember;
        private ICollectionWrappingMember<IDocument> _documentsMember;
        private ICollectionWrappingMember<IStringAttribute> _extraLocationsMember;
        #endregion
        public ISerialNumbers SerialNumbers => Registry.Factory.Create(WrapperElement.SerialNumbers) as ISerialNumbers;
        public bool IsInFavorites => WrapperElement.IsInFavorites;

        public Guid Id => WrapperElement.Id;

        #endregion

        public PropertiesModel.StandardReferences.IElement WrapperElement { get; }
        public PropertiesModel.Catalogization.IGroupPropertyOwner WrapperGroupPropertyOwner => WrapperElement;

        #region Implementation of IElement

        public bool IsInRestrictedList(IRestrictedList restrictedList) => WrapperGroupPropertyOwner.IsInRestrictedList(restrictedList.WrapperRestrictedList);

        #endregion

        public PropertiesModel.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperElement;

        public PropertiesModel.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperElement;

        public CommonModel.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperElement;

        public CommonModel.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperElement;

        public CommonModel.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperElement;

        public CommonModel.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperElement;

        public CommonModel.IDeleteable WrapperDeleteableApiObject => WrapperElement;

        public PropertiesModel.Documents.IDocumentOwner WrapperDocumentOwner => WrapperElement;

        public PropertiesModel.SerialNumbersPackage.ISerialNumberOwner WrapperSerialNumberOwner => WrapperElement;

        public PropertiesModel.Applicability.IApplicableApiObject WrapperApplicableApiObject => WrapperElement;

        public PropertiesModel.ClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId => WrapperElement;

        public SecurityModel.Recent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperElement;

        public PropertiesModel.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperElement;

        public PropertiesModel.Links.ILinkable WrapperLinkable => WrapperElement;

        public CommonModel.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperElement;

        public string GetDefaultLocation() => WrapperElement.GetDefaultLocation();
        public void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber) =>
            WrapperElement.DirectSetSerialNumbers(vaultNumber, referenceNumber, catalogNumber, groupNumber);

        public IModelCollection<IProperty> GetProperties(FullMdm.Enums.PropertyCollectionOptions options = FullMdm.Enums.PropertyCollectionOptions.Default)
        {
            var ownerProps = WrapperElement.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var result = new ModelCollection<IProperty>(SubscriptionsManager);
            result.Assign(ownerProps.Select(item => (IProperty)Registry.Factory.Create(item)));
            return result;
        }

        public ILinkInstance GetLinkInstance(ILink link) => Registry.Factory.Create(WrapperElement.GetLinkInstance(link?.WrapperLink)) as ILinkInstance;

        public bool CanRealizeContract(IContract contract) => WrapperElement.CanRealizeContract(contract?.WrapperContract);


        public bool CanDerealizeContract(IContract contract) => WrapperElement.CanDerealizeContract(contract?.WrapperContract);

        public bool Realizes(IContract contract) => WrapperElement.Realizes(contract?.WrapperContract);

        public IPropertyValue GetPropertyValue(string propDefCode) => Registry.Factory.Create(WrapperElement.GetPropertyValue(propDefCode)) as IPropertyValue;

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false) => Registry.Factory.Create(WrapperElement.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents)) as IProperty;

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false) => Registry.Factory.Create(WrapperElement.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents)) as IProperty;

        public IContractRealization GetContractRealization(IContract contract) => Registry.Factory.Create(WrapperElement.GetContractRealization(contract?.WrapperContract)) as IContractRealization;

        public void MoveTo(IFavoritesStructureItem targetStructureItem) => WrapperElement.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem) => WrapperElement.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);

        public ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd) => Registry.Factory.Create(WrapperElement.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd)) as ILink;

        private PropertiesModel.Ownership.OwnerProperties.IProperty GetProperty(PropertiesModel.Ownership.IPropertyQualifier propertyQualifier) => WrapperElement.GetOwnerProperties(true).GetProperty(propertyQualifier, true, true);

        private void MoveTo(PropertiesModel.Catalogization.IMultiGroup targetGroup) => ElementLogger.LogMoving(() => WrapperElement.MoveTo(targetGroup), WrapperElement, WrapperElement.OwnerGroup.Name, targetGroup?.Name);

    }
}
