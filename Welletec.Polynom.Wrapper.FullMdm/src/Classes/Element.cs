/*
 * Wraps a properties-model element (WrapperElement, given to the constructor) as the API-level
 * IElement, turning each call on the wrapper into a call on that underlying element. Edits,
 * copying, deletion, moves and viewpoint or document linking run as lambdas handed to
 * ElementLogger or DocumentOwnerLogger, so the model change and its event-log entry are produced
 * together. Model objects coming back are turned into API objects through Registry.Factory.
 * Collection properties build a wrapping member on first read and keep it in soft-reference fields
 * for later reads. The many Wrapper* properties expose the same element under its different model
 * interfaces, so shared code such as Registry.PropertyOwnerBehavior and TreeRegistry can work on
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using CommonModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using PropertiesModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using SecurityModel = Welletec.Polynom.Wrapper.Security.Extensions.Model;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using StringResources = Welletec.Polynom.Wrapper.FullMdm.Resources.StringResources;
using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;
using ClassificationItemCopyingOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationItemCopyingOptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class Element : ApiObject, IElement
    {
        #region Fields
        /// <summary>
        /// Each of these fields holds the wrapping member for one collection property below. It is
        /// passed by ref to EnsureCollectionMember, which fills it on the first read. It is kept
        /// through a SoftReference rather than a plain reference.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IOwnedDocument>> _allDocumentsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<ILinkDefinitionEnd>> _availableLinkDefinitionEndsForCompatibilitySearchMember;
        private SoftReference<ICollectionWrappingMember<IDocument>> _documentsMember;
        private SoftReference<ICollectionWrappingMember<IStringAttribute>> _extraLocationsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<ILink>> _linksMember;
        private SoftReference<ICollectionWrappingMember<IBaseGroup>> _parentGroupsMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IRestrictedListGroupPropertyOwnerItem>> _restrictedListItemsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;
        private SoftReference<ICollectionWrappingMember<IViewpoint>> _viewpointsMember;
        #endregion

        #region Constructors

        /// <summary>
        /// Stores the model element, subscribes the main property subscriber to it with Prior1
        /// priority, and builds the API identifier from the Element object type and the element's
        /// ObjectId. WrapperElement must be assigned first, because both the subscription and the
        /// identifier read it.
        /// </summary>
        public Element(PropertiesModel.StandardReferences.IElement wrapperElement, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperElement = wrapperElement;
            MainPropertySubscriber.SubscribeTo(WrapperElement, new SubscriptionInfo(SubscriptionPriority.Prior1));
            // Parses the Element name back into the ObjectType enum. If parsing fails, Identifier
            // is not assigned here.
            if (System.Enum.TryParse<ObjectType>(nameof(ObjectType.Element), out var objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperElement.ObjectId);
            }
        }
        #endregion

        #region Loggers

        /// <summary>
        /// Looked up from the registry on every access rather than stored, so calls use whatever
        /// logger source the registry holds at that moment.
        /// </summary>
        private ElementLogger ElementLogger => Registry.EventLoggersSource.ElementLogger;

        private DocumentOwnerLogger DocumentOwnerLogger => Registry.EventLoggersSource.DocumentOwnerLogger;

        #endregion

        #region Override Members
        /// <summary>
        /// Converts the model storage type into the wrapper's own ObjectStorageType enum on every
        /// read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperElement.StorageType);
        public override bool WrapperWriteAccess => WrapperElement.WriteAccess;
        #endregion

        #region Attribute Owner Members

        #region IAbleToHaveChangeableName

        /// <summary>
        /// The setter does nothing when the new value equals the current one. Otherwise the
        /// assignment itself is the lambda given to LogPropertyEditing, which receives the model
        /// element and the new value, so the old and new names are logged alongside the edit.
        /// </summary>
        public string Name
        {
            get => WrapperElement.Name;
            set 
            {
                var previousValue = Name;
                var newValue = value;
                // String != compares by value and ordinally. A change from null to an empty string
                // therefore counts as a change and is logged.
                if (previousValue != newValue)
                {
                    ElementLogger.LogPropertyEditing
                            (
                             (element, _, newValue) =>
                             {
                                 element.Name = newValue;
                             },
                             WrapperElement, StringResources.Name,
                             previousValue,
                             newValue
                            );
                }
            }
        }

        #endregion

        #region IAbleToHaveDescription

        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperElement.Description;
            set
            {
                var previousValue = Description;
                var newValue = value;
                if (previousValue != newValue)
                {
                    // Unlike Name and UniqueId, the description edit goes through the
                    // without-values logging variant, although it still receives both the previous
                    // and the new text.
                    ElementLogger.LogPropertyEditingWithoutValues
                        (
                         (element, _, newValue) =>
                         {
                             element.Description = newValue;
                         },
                         WrapperElement,
                         StringResources.Description,
                         previousValue,
                         newValue
                        );
                }
                WrapperElement.Description = value;
            }
        }

        #endregion

        #region IAbleToHaveUniqueId

        /// <summary>
        /// Uses the same compare-then-log pattern as Name. GetBOSimpleLocation builds its location
        /// string from this value.
        /// </summary>
        public string UniqueId
        {
            get => WrapperElement.UniqueId;
            set 
            {
                var previousValue = UniqueId;
                var newValue = value;
                if (previousValue != newValue)
                {
                    ElementLogger.LogPropertyEditing
                        (
                         (element, _, newValue) =>
                         {
                             element.UniqueId = newValue;
                         },
                         WrapperElement, StringResources.UniqueId,
                         previousValue,
                         newValue
                        );
                }
            }
        }

        #endregion

        #endregion

        #region Protectable Members

        /// <summary>
        /// Casts the model protection value straight to the wrapper Protection enum, so the two
        /// enums' numeric values must line up member for member.
        /// </summary>
        public Protection GetProtection()
        {
            return (Protection)WrapperElement.GetProtection();
        }

        #endregion
        #region Copyable Members

        /// <summary>
        /// Converts the copying options to model options, then runs the model CopyTo inside
        /// LogCopying. The copy is placed in destinationGroup's model group under nameOfTheCopy,
        /// and the result is wrapped as a new API element by the factory. Options default to None.
        /// </summary>
        public IElement CopyTo(IGroup destinationGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None)
        {
            var coreOptions = EnumConverter.FromClassificationItemCopyingOptions(options);
            // The model copy result is cast explicitly to a model element; if it is any other
            // type, the cast throws InvalidCastException before anything is wrapped.
            var commonCopy = ElementLogger.LogCopying(item => (PropertiesModel.StandardReferences.IElement)item.CopyTo(destinationGroup.WrapperGroup, nameOfTheCopy, coreOptions), WrapperElement);
            return Registry.Factory.CreateElement(commonCopy);
        }

        #endregion

        #region Viewpoint Links

        /// <summary>
        /// The link is made from the viewpoint's side: the model viewpoint links itself to this
        /// element, and the element logger records both objects with the action.
        /// </summary>
        public void LinkViewpoint(IViewpoint viewpoint)
        {
            ElementLogger.LogViewpointLinking(() => viewpoint.WrapperViewpoint.LinkViewpointToClassificationItem(WrapperElement), WrapperElement, viewpoint.WrapperViewpoint);
        }

        /// <summary>
        /// Links one viewpoint at a time through LinkViewpoint, so each link gets its own log
        /// entry. If an exception is thrown part-way, the links made before it remain.
        /// </summary>
        public void LinkViewpoints(IEnumerable<IViewpoint> viewpoints)
        {
            foreach (var viewpoint in viewpoints)
            {
                LinkViewpoint(viewpoint);
            }
        }

        /// <summary>
        /// Mirrors LinkViewpoint, removing the link from the viewpoint's side under the element
        /// logger.
        /// </summary>
        public void UnlinkViewpoint(IViewpoint viewpoint)
        {
            ElementLogger.LogViewpointUnlinking(() => viewpoint.WrapperViewpoint.UnlinkViewpointFromClassificationItem(WrapperElement), WrapperElement, viewpoint.WrapperViewpoint);
        }

        /// <summary>
        /// Same per-item loop as LinkViewpoints, with one logged unlink per viewpoint.
        /// </summary>
        public void UnlinkViewpoints(IEnumerable<IViewpoint> viewpoints)
        {
            foreach (var viewpoint in viewpoints)
            {
                UnlinkViewpoint(viewpoint);
            }
        }

        #endregion

        #region Element Members

        /// <summary>
        /// Builds a location string from the BoSimple prefix and the element's UniqueId. The
        /// part-library location property value is appended when the element realizes the
        /// part-library component concept and that property holds a non-empty string. For example,
        /// with UniqueId U and location L the result is BoSimple, delimiter, U, delimiter, L;
        /// without L it ends after U.
        /// </summary>
        public string GetBOSimpleLocation()
        {
            var realizableConcept = Registry.PropertiesModelRegistry.ConceptsPackageRegistry.PartLibComponentLibConcept;
            var bosimpleLocation = string.Empty;

            if (WrapperElement.Realizes(realizableConcept))
            {
                // Finds the qualifier for the part-library location property definition under the
                // realized concept. The value is then read through the private GetProperty
                // overload near the end of the class, which returns a model property.
                var materialPropertyQualifier = Registry.PropertiesModelRegistry.OwnershipPackageRegistry.DetectNotLinkedPropertyQualifier(realizableConcept, Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.PartLibLocationPropDef);
                var property = GetProperty(materialPropertyQualifier);
                // A missing property, a missing value, or a value that is not a string property
                // value all give null. The check below treats null the same as an empty string.
                bosimpleLocation = (property?.Value as PropertiesModel.BaseProperties.TextBasedProperties.IStringPropertyValue)?.Value;

            }
            if (!string.IsNullOrEmpty(bosimpleLocation))
            {
                return $"{GlobalConsts.BoSimple}{GlobalConsts.BoSimpleLocationDelimiter}{WrapperElement.UniqueId}{GlobalConsts.BoSimpleLocationDelimiter}{bosimpleLocation}";
            }

            return $"{GlobalConsts.BoSimple}{GlobalConsts.BoSimpleLocationDelimiter}{WrapperElement.UniqueId}";
        }

        /// <summary>
        /// Adds the string as an extra location on the model element inside the logger, then wraps
        /// the returned model attribute and casts it to IStringAttribute.
        /// </summary>
        public IStringAttribute CreateExtraLocation(string extraLocation)
        {
            var commonExtraLocation = ElementLogger.LogAddingExtraLocation(() => WrapperElement.AddExtraLocation(extraLocation), WrapperElement, extraLocation);
            return (IStringAttribute)Registry.Factory.Create(commonExtraLocation);
        }

        /// <summary>
        /// Hands the destination's model group to the private MoveTo, which logs the move with the
        /// old and new group names.
        /// </summary>
        public void MoveTo(IGroup destinationGroup)
        {
            MoveTo(destinationGroup.WrapperGroup);
        }

        /// <summary>
        /// Only asks the model whether the move is allowed; no log entry is written.
        /// </summary>
        public bool CanMoveTo(IGroup destinationGroup)
        {
            return WrapperElement.CanMoveTo(destinationGroup.WrapperGroup);
        }

        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        /// <summary>
        /// Creates a property holding the definition's default value. The definition builds a
        /// default value proxy, its default measure unit is looked up, and the concrete
        /// PropertyDefinition assigns both to this element; the out result is discarded. Both casts
        /// need the concrete PropertyDefinition class, otherwise InvalidCastException is thrown.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var defaultValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // When the definition has no default measure unit, null is passed on as the unit.
            var definitionMeasureUnit = ((PropertyDefinition)propertyDefinition)
                .DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(
                WrapperElement,
                propertyDefinition.WrapperPropertyDefinition,
                defaultValueProxy,
                definitionMeasureUnit, out var _);
        }

        /// <summary>
        /// Creates the properties one after another in input order; this loop does not remove
        /// duplicate definitions.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        /// <summary>
        /// Delegates to the concrete PropertyDefinition, which deletes the property from this
        /// element's model object and returns its bool result.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperElement);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Passes this wrapper, not the model element, as the owner, so the definition carries
            // out the assignment for the given contract.
            return definition.AssignPropertyValue(this, contract, data);
        }
        /// <summary>
        /// Вычислить формулы в объектах с типом группировки
        /// </summary>
        public void Evaluate()
        {
            // Formula evaluation runs through the shared property-owner behaviour on
            // WrapperPropertyOwner, which is this same model element.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            // Like AssignPropertyValue, the uniqueness check is delegated to the definition, with
            // this wrapper as the owner.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        #endregion

        #region DocumentOwner Members

        /// <summary>
        /// The model document links itself to this element's document-owner view. The action is
        /// recorded by the document-owner logger rather than the element logger.
        /// </summary>
        public void LinkDocument(IDocument document)
        {
            DocumentOwnerLogger.LogDocumentLinking(() => document.WrapperDocument.LinkDocumentToOwner(WrapperDocumentOwner), WrapperDocumentOwner, document.WrapperDocument);
        }

        /// <summary>
        /// The lambda captures result so that the model's unlink outcome can be returned after
        /// logging. result stays false if the lambda is never run.
        /// </summary>
        public bool UnlinkDocument(IDocument document)
        {
            var result = false;
            DocumentOwnerLogger.LogDocumentUnlinking(() => { result = document.WrapperDocument.UnlinkDocumentFromOwner(WrapperDocumentOwner); }, WrapperDocumentOwner, document.WrapperDocument);
            return result;
        }
        #endregion

        #region Links

        /// <summary>
        /// The tree registry builds the model tree for this element viewed as a linkable, and the
        /// factory wraps it. showMultiplicities defaults to null and is passed through unchanged.
        /// </summary>
        public ILinkableEndsTree CreateLinkableEndsTree(LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null)
        {
            var linkableEndsTree = Registry.TreeRegistry.CreateLinkableEndsTree(WrapperLinkable, options, showMultiplicities);
            return Registry.Factory.CreateLinkableEndsTree(linkableEndsTree);
        }

        /// <summary>
        /// Same pattern as CreateLinkableEndsTree, but the tree is built from the model element
        /// itself with the given options.
        /// </summary>
        public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
        {
            var elementLinksTree = Registry.TreeRegistry.CreateElementLinksTree(WrapperElement, options);
            return Registry.Factory.CreateElementLinksTree(elementLinksTree);
        }

        #endregion

        #region Roles

        /// <summary>
        /// Reading wraps the model owner group through the factory. Assigning moves the element
        /// through the private MoveTo, so setting this property is a logged move; a null value
        /// passes a null target group.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IGroup OwnerGroup
        {
            get => Registry.Factory.CreateGroup(WrapperElement.OwnerGroup);
            set => MoveTo(value?.WrapperGroup);
        }

        /// <summary>
        /// The setter passes the new base group's model object on only if it is a multi-group. For
        /// any other type, the as-cast yields null, and null is passed as the target.
        /// </summary>
        public IBaseGroup OwnerBaseGroup
        {
            get => Registry.Factory.Create(WrapperElement.OwnerBaseGroup) as IBaseGroup;
            set => MoveTo(value?.WrapperBaseGroup as PropertiesModel.Catalogization.IMultiGroup);
        }
        #endregion

        #region Properties
        public IImagePropertyValue TileImage 
        { 
            // The tile image's Value is passed to the factory, or null when there is no tile
            // image. A factory result that is not an IImagePropertyValue becomes null through the
            // as-cast.
            get => Registry.Factory.Create(WrapperElement.TileImage?.Value) as IImagePropertyValue; 
        }
        #endregion

        #region Delete

        public void Delete()
        {
            // The model deletion runs inside LogDeleting, so it is recorded against the element.
            ElementLogger.LogDeleting(() => WrapperElement.Delete(), WrapperElement);
        }

        #endregion

        #region PropertyOwner Members

        /// <summary>
        /// The shared property-owner behaviour realizes the contract on the model element. The
        /// returned realization is wrapped, and becomes null if the factory gives back another
        /// type.
        /// </summary>
        public IContractRealization RealizeContract(IContract contract)
        {
            var realizationOfTheContract = Registry.PropertyOwnerBehavior.RealizeContract(WrapperElement, contract);
            return Registry.Factory.Create(realizationOfTheContract) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            // Derealizing also goes through the shared behaviour, which returns a bool for this
            // element.
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperElement, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperElement, contractPropertySource);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Both directions convert between the wrapper and model Applicability enums through
        /// EnumConverter.
        /// </summary>
        public Applicability Applicability
        {
            get => EnumConverter.ToApplicability(WrapperElement.Applicability);
            set => WrapperElement.Applicability = EnumConverter.FromApplicability(value);
        }

        public IElement LinkedElement
        {
            get => Registry.Factory.Create(WrapperElement.LinkedElement) as IElement;
        }

        /// <summary>
        /// The first read creates the wrapping member over the model collection and stores it in
        /// the field through ref. Later reads pass the same field back to EnsureCollectionMember.
        /// The other collection properties below follow this pattern.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts
        {    
            get => Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, WrapperElement.RealizedContracts, this).Collection;
        }
        

        public IModelCollection<IContract> AllContracts
        {  
            get => Registry.Factory.EnsureCollectionMember(ref _allContractsMember, WrapperElement.AllContracts, this).Collection;
        }
        

        public IModelCollection<IConcept> InheritedConcepts
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, WrapperElement.InheritedConcepts, this).Collection;
        }
        

        public IModelCollection<IConcept> AutoAppointedConcepts
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, WrapperElement.AutoAppointedConcepts, this).Collection;
        }
        

        public IModelCollection<IProperty> Properties
        {
            
            // Unlike the other collections, Properties goes through
            // Registry.EnsureCollectionWrappingMember with a delegate. The model Properties
            // collection is therefore not read before that call; the registry invokes the delegate
            // itself.
            get => Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => WrapperElement.Properties, this).Collection;
        }
        

        public IModelCollection<IPropertyOwnerScope> Scopes
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _scopesMember, WrapperElement.Scopes, this).Collection;
        }
        

        public IModelCollection<IBaseGroup> ParentGroups
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _parentGroupsMember, WrapperElement.ParentGroups, this).Collection;
        }
        

        public IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _restrictedListItemsMember, WrapperElement.RestrictedListItems, this).Collection;
        }
        

        public IModelCollection<ILink> Links
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _linksMember, WrapperElement.Links, this).Collection;
        }
        

        public IModelCollection<IViewpoint> Viewpoints
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _viewpointsMember, WrapperElement.Viewpoints, this).Collection;
        }
        

        public IModelCollection<ILinkDefinitionEnd> AvailableLinkDefinitionEndsForCompatibilitySearch
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _availableLinkDefinitionEndsForCompatibilitySearchMember, WrapperElement.AvailableLinkDefinitionEndsForCompatibilitySearch, this).Collection;
        }
        

        public IModelCollection<IOwnedDocument> AllDocuments
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _allDocumentsMember, WrapperElement.AllDocuments, this).Collection;
        }
        

        public IModelCollection<IDocument> Documents
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _documentsMember, WrapperElement.Documents, this).Collection;
        }
        

        public IModelCollection<IStringAttribute> ExtraLocations
        {
            
            get => Registry.Factory.EnsureCollectionMember(ref _extraLocationsMember, WrapperElement.ExtraLocations, this).Collection;
        }
        

        /// <summary>
        /// Wraps the model serial numbers through the factory on each read; no field holds the
        /// result.
        /// </summary>
        public ISerialNumbers SerialNumbers
        {
            get => Registry.Factory.Create(WrapperElement.SerialNumbers) as ISerialNumbers;
        }

        public bool IsInFavorites 
        { 
            get => WrapperElement.IsInFavorites; 
        }

        public System.Guid Id 
        { 
            get => WrapperElement.Id; 
        }
        #endregion

        #region Wrappers

        /// <summary>
        /// The model element that all other members delegate to. It is set only in the constructor.
        /// </summary>
        public PropertiesModel.StandardReferences.IElement WrapperElement { get; }
        /// <summary>
        /// This and the following Wrapper properties return that same model element, typed as one
        /// of its model interfaces, for code that works through those interfaces.
        /// </summary>
        public PropertiesModel.Catalogization.IGroupPropertyOwner WrapperGroupPropertyOwner => WrapperElement;

        /// <summary>
        /// Checks membership through the group-property-owner view of the element, against the
        /// restricted list's model object.
        /// </summary>
        public bool IsInRestrictedList(IRestrictedList restrictedList)
        {
            return WrapperGroupPropertyOwner.IsInRestrictedList(restrictedList.WrapperRestrictedList);
        }

        public PropertiesModel.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperElement;
        public PropertiesModel.Ownership.IPropertyValueOwner WrapperPropertyValueOwner =>WrapperElement;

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
        public string GetDefaultLocation()
        {
            return WrapperElement.GetDefaultLocation();
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Writes the four serial-number parts directly on the model element, without going through
        /// a logger.
        /// </summary>
        public void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber)
        {
            WrapperElement.DirectSetSerialNumbers(vaultNumber, referenceNumber, catalogNumber, groupNumber);
        }

        /// <summary>
        /// Builds a new ModelCollection on every call, filled with factory wrappers for the model
        /// properties chosen by the converted options. Unlike Properties, nothing is kept between
        /// calls.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var wrapperProperties = WrapperElement.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var result = new ModelCollection<IProperty>(SubscriptionsManager);
            result.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));
            return result;
        }

        public ILinkInstance GetLinkInstance(ILink link)
        {
            // A null link passes null to the model. The factory result is cast with as, so a
            // result that is not a link instance becomes null.
            var linkInstance = WrapperElement.GetLinkInstance(link?.WrapperLink);
            return Registry.Factory.Create(linkInstance) as ILinkInstance;
        }

        /// <summary>
        /// This check, CanDerealizeContract and Realizes pass the contract's model object, or null
        /// when contract is null, straight to the model.
        /// </summary>
        public bool CanRealizeContract(IContract contract)
        {
            return WrapperElement.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperElement.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperElement.Realizes(contract?.WrapperContract);
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var propertyValue = WrapperElement.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(propertyValue) as IPropertyValue;
        }

        /// <summary>
        /// contract is optional; a null contract passes null as the model contract, together with
        /// the ignoreEvents flag.
        /// </summary>
        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            var property = WrapperElement.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            var property = WrapperElement.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            var wrapperContractRealization = WrapperElement.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperContractRealization) as IContractRealization;
        }

        /// <summary>
        /// Favorites moves go straight to the model without the element logger, unlike group moves
        /// through MoveTo(IGroup).
        /// </summary>
        public void MoveTo(IFavoritesStructureItem targetStructureItem)
        {
            WrapperElement.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem)
        {
            return WrapperElement.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        /// <summary>
        /// Looks up the model link for the given link definition end and wraps it; a result that is
        /// not an ILink becomes null.
        /// </summary>
        public ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd)
        {
            var commonLink = WrapperElement.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd);
            return Registry.Factory.Create(commonLink) as ILink;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Reads the model owner's properties with GetOwnerProperties(true) and looks up the
        /// qualifier with both flags true. It returns the model property, not an API wrapper;
        /// GetBOSimpleLocation uses it.
        /// </summary>
        PropertiesModel.Ownership.OwnerProperties.IProperty GetProperty(PropertiesModel.Ownership.IPropertyQualifier propertyQualifier)
        {
            var commonProperty = WrapperPropertyOwner.GetOwnerProperties(true)
                .GetProperty(propertyQualifier, true, true);
            return commonProperty;
        }

        /// <summary>
        /// The current owner group's name is read when the arguments are built, before the move
        /// runs inside the logger. The target name is null when targetGroup is null.
        /// </summary>
        private void MoveTo(PropertiesModel.Catalogization.IMultiGroup targetGroup)
        {
            ElementLogger.LogMoving(() => WrapperElement.MoveTo(targetGroup), WrapperElement, WrapperElement.OwnerGroup.Name , targetGroup?.Name);
        }

        #endregion

        /// <summary>
        /// Returns false when the element reference is null; otherwise returns the model's own
        /// IsAlive value.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return WrapperElement?.IsAlive ?? false;
        }
        /// <summary>
        /// Signs the base state first, then the model element; the second step is skipped when the
        /// element is null.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperElement?.SignAllDerived();
        }

        /// <summary>
        /// Returns null when the element reference is null; otherwise returns the model's factory
        /// location.
        /// </summary>
        public string GetElementFactoryLocation()
        {
            return WrapperElement?.GetElementFactoryLocation();
        }
    }
}
