/*
 * Adapts a wrapper-layer document to the full MDM API. Each member forwards to WrapperDocument,
 * converts enums through EnumConverter, and wraps returned wrapper objects with Registry.Factory.
 * Most edits that change state are passed as lambdas to event loggers from
 * Registry.EventLoggersSource, together with the old and new values or the objects involved.
 * Collection properties build their wrapping member on first read and cache it in a private field;
 * Properties and GetProperties build a new one each call. The constructor must assign
 * WrapperDocument before anything else, because subscription, identifier creation and every other
 * member read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Implements IDocument by delegating to a wrapper document; every Wrapper* property below
    /// exposes that same object through a different wrapper interface.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Document : ApiObject, IDocument
    {
        #region Поля
        /// <summary>
        /// Cached collection members. Each stays null until its property getter first runs, and is
        /// then reused, so later reads return the same Collection instead of wrapping the wrapper
        /// collection again.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<IDocumentOwner> _documentOwnersMember;
        private ICollectionWrappingMember<IElement> _elementsMember;
        private ICollectionWrappingMember<IFile> _filesMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<IBaseGroup> _parentGroupsMember;
        private ICollectionWrappingMember<IContract> _realizedContractsMember;
        private ICollectionWrappingMember<IRestrictedListGroupPropertyOwnerItem> _restrictedListItemsMember;
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;
        #endregion

        #region Конструкторы

        /// <summary>
        /// The base class receives the subscription manager, id mapper and registry; this
        /// constructor only adds the wrapper document, its subscription and the identifier.
        /// </summary>
        public Document(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument wrapperDocument, IFullMdmRegistry registry,
                        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription call and the identifier below both read
            // WrapperDocument.
            WrapperDocument = wrapperDocument;
            // Subscribes this object to changes of the wrapper document with low priority, in the
            // default subscription mode.
            MainPropertySubscriber.SubscribeTo(WrapperDocument, new SubscriptionInfo(SubscriptionPriority.Low), SubscriptionMode.Default);

            // Parses the literal name "Document" into ObjectType. If parsing fails, Identifier is
            // not set here.
            if(System.Enum.TryParse("Document", out ObjectType value))
            {
                Identifier = new ApiObjectIdentifier(value, WrapperDocument.ObjectId);
            }
        }

        #endregion

        /// <summary>
        /// Resolved from the registry on every access instead of being stored in a field.
        /// </summary>
        private DocumentLogger DocumentLogger
        {
            get { return Registry.EventLoggersSource.DocumentLogger; }
        }

        private DocumentOwnerLogger DocumentOwnerLogger
        {
            get { return Registry.EventLoggersSource.DocumentOwnerLogger; }
        }

        /// <summary>
        /// Converts the wrapper's storage type to the API enum on every read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperDocument.StorageType);
        public override bool WrapperWriteAccess => WrapperDocument.WriteAccess;

        #region Свойства
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime CreationDate
        {
            get { return WrapperDocument.CreationDate; }
            // Does nothing when the new date equals the current one. Otherwise the wrapper is
            // changed inside the lambda that is passed to the logger, with the old and new values.
            set
            {
                DateTime oldValue = this.CreationDate;
                DateTime newValue = value;
                if (oldValue != newValue)
                {

                    DocumentLogger.LogPropertyEditing(
                        (document, oldV, newV) => { document.CreationDate = newV; },
                        this.WrapperDocument, StringResources.CreationDate, oldValue, newValue);

                    // After logging, and only for CreationDate, registers the document as manually
                    // modified for the date-of-creation property definition.
                    Registry.PropertiesModelRegistry.RegisterManualModifiedObject(WrapperDocument,
                        Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.DateOfCreationPropDef);
                    
                }

            }
        }

        public string UniqueId
        {
            get { return WrapperDocument.UniqueId; }
            // Same pattern as CreationDate: equal values are ignored and the write runs inside the
            // logger lambda. No manual-modification registration follows.
            set
            {
                string oldValue = this.UniqueId;
                string newValue = value;
                if (oldValue != newValue)
                {

                    DocumentLogger.LogPropertyEditing(
                        (document, oldV, newV) => { document.UniqueId = newV; },
                        this.WrapperDocument, StringResources.UniqueId, oldValue, newValue);
                    
                }

            }
        }

        public string Name
        {
            get { return WrapperDocument.Name; }
            // String comparison with != is ordinal, so a change in letter case alone counts as a
            // change and is logged.
            set
            {
                string oldValue = this.Name;
                string newValue = value;
                if (oldValue != newValue)
                {

                    DocumentLogger.LogPropertyEditing(
                        (document, oldV, newV) => { document.Name = newV; },
                        this.WrapperDocument, StringResources.Name, oldValue, newValue);
                    
                }

            }
        }

        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get { return WrapperDocument.Description; }
            // The value is marked as RTF by the attribute above.
            set
            {
                string oldValue = this.Description;
                string newValue = value;
                if (oldValue != newValue)
                {

                    // Uses the WithoutValues variant of the logger, unlike the other setters, but
                    // it still receives the old and new text.
                    DocumentLogger.LogPropertyEditingWithoutValues(
                        (document, oldV, newV) => { document.Description = newV; },
                        this.WrapperDocument, StringResources.Description, oldValue, newValue);

                }

            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public string Designation
        {
            get { return WrapperDocument.Designation; }
            // Same log-then-write pattern as Name, under the Designation resource label.
            set
            {
                string oldValue = this.Designation;
                string newValue = value;
                if (oldValue != newValue)
                {

                    DocumentLogger.LogPropertyEditing(
                        (document, oldV, newV) => { document.Designation = newV; },
                        this.WrapperDocument, StringResources.Designation, oldValue, newValue);
                    
                }

            }
        }

        /// <summary>
        /// Converts the wrapper's protection with an explicit cast rather than through
        /// EnumConverter.
        /// </summary>
        public Protection GetProtection()
        {
            return (Protection) WrapperDocument.GetProtection();
        }

        #endregion
        #region Методы
        public IImagePropertyValue TileImage
        {
            get
            {
                // The wrapper property may be null. The null-conditional then passes a null Value
                // to the factory, and the result is null whenever the factory result is not an
                // IImagePropertyValue.
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty prop = WrapperDocument.TileImage;
                return Registry.Factory.Create(prop?.Value) as IImagePropertyValue;
            }

        }
        /// <summary>
        /// Delegates to the options-only overload, so the result does not depend on contextGroup.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        /// <summary>
        /// Builds a default value proxy from the definition, takes the definition's default measure
        /// unit if there is one, and assigns both to the wrapper document. The argument must be the
        /// concrete PropertyDefinition class, or the casts throw.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var defaultPropertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit unit = ((PropertyDefinition) propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition) propertyDefinition).AssignPropertyValue(WrapperDocument,
                propertyDefinition.WrapperPropertyDefinition, defaultPropertyValueProxy, unit, out Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit targetUnit);
        }

        /// <summary>
        /// Creates the properties one at a time in enumeration order. If one fails, those created
        /// earlier remain.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach(var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }

        }

        /// <summary>
        /// Requires the concrete PropertyDefinition class, like CreateOwnProperty.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            return ((PropertyDefinition) propertyDefinition).DeleteOwnProperty(WrapperDocument);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract,
            IPropertyValueData data)
        {
            // Hands the work back to the definition, passing this document as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // Runs formula evaluation for this document through the registry's property-owner
            // behaviour.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// Adds a file to the document through the file logger and returns it wrapped as an API
        /// file.
        /// </summary>
        public IFile CreateFile(string name, byte[] body, Guid? id = default)
        {
            FileLogger fileLogger = Registry.EventLoggersSource.FileLogger;
            // WrapperFilesOwner is WrapperDocument, so the cast succeeds whenever the document is
            // non-null. OwnerGroup.ParentCatalog is then read without null checks to find the
            // reference used for history.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference folderForHistory =
                 (WrapperFilesOwner as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument)?.OwnerGroup.ParentCatalog.Reference;
            // Uses id.Value when id.HasId() holds; otherwise a new GUID from CombGuidHelper
            // becomes the file id.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile file = fileLogger.LogCreating(() =>
                      WrapperFilesOwner.AddFile(body, name, id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid())
                      , folderForHistory);
            return Registry.Factory.CreateFile(file);
        }

        /// <summary>
        /// Copies the document into destinationGroup under nameOfTheCopy through the document
        /// logger.
        /// </summary>
        public IDocument CopyTo(IDocumentGroup destinationGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None)
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ClassificationItemCopyingOptions coreOptions =
               EnumConverter.FromClassificationItemCopyingOptions(options);
            // The link-scope check flag is read from the factory's function once per copy and
            // passed to the wrapper.
            bool checkLinkScopes = Registry.Factory.GetCheckLinkScopesFunc.Invoke();
            var newObject = DocumentLogger.LogCopying(
                originalDocument => (Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument) WrapperDocument.CopyTo(destinationGroup.WrapperDocumentGroup, nameOfTheCopy, coreOptions, null, checkLinkScopes),
                WrapperDocument);
            // A hard cast, so this throws if the factory does not return an IDocument for the
            // copy.
            return (IDocument)Registry.Factory.Create(newObject);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IDocumentGroup OwnerGroup
        {
            get { return Registry.Factory.Create(WrapperDocument.OwnerGroup) as IDocumentGroup; }
            // Assigning a group moves the document through the private MoveTo, so the move is
            // logged.
            set { MoveTo(value); }
        }

        public IBaseGroup OwnerBaseGroup
        {
            get { return Registry.Factory.Create(WrapperDocument.OwnerBaseGroup) as IBaseGroup; }
            // The value must be an IDocumentGroup. Any other group becomes null before MoveTo
            // reads its WrapperDocumentGroup.
            set { MoveTo(value as IDocumentGroup); }
        }

        public void Delete()
        {
            // Deletion runs inside the logger lambda, so the logger is given the document before
            // it is removed.
            DocumentLogger.LogDeleting(() => WrapperDocument.Delete(), WrapperDocument);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Realization is done by the registry's property-owner behaviour. The result is null
            // if the factory does not produce an IContractRealization.
            var contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperDocument, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;

        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperDocument, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperDocument, contractPropertySource);
        }

        /// <summary>
        /// Linking runs inside the owner logger lambda and is given both the owner and the
        /// document.
        /// </summary>
        public void LinkDocumentOwner(IDocumentOwner documentOwner)
        {
            DocumentOwnerLogger.LogDocumentLinking(
                () => WrapperDocument.LinkDocumentToOwner(documentOwner.WrapperDocumentOwner), 
                documentOwner.WrapperDocumentOwner, WrapperDocument);
        }

        public bool UnlinkDocumentOwner(IDocumentOwner documentOwner)
        {
            // Starts as false and is set only by the lambda. The method therefore returns false
            // unless the logger runs the unlink action.
            bool returnValue = false;
            DocumentOwnerLogger.LogDocumentUnlinking(
                () => returnValue = WrapperDocument.UnlinkDocumentFromOwner(documentOwner.WrapperDocumentOwner), 
                documentOwner.WrapperDocumentOwner, WrapperDocument);
            return returnValue;
        }

        /// <summary>
        /// Explicit implementation, because the class-level MoveTo taking a document group is
        /// private and the public MoveTo takes a favorites item.
        /// </summary>
        void IDocument.MoveTo(IDocumentGroup destinationGroup)
        {
            MoveTo(destinationGroup);
        }

        public bool CanMoveTo(IDocumentGroup destinationGroup)
        {
            return WrapperDocument.CanMoveTo(destinationGroup.WrapperDocumentGroup);
        }
        #endregion
        #region Свойства.расширение
        /// <summary>
        /// Converts in both directions. Unlike the other setters, it does not check for an equal
        /// value or log the change.
        /// </summary>
        public Applicability Applicability
        {
            get { return EnumConverter.ToApplicability(WrapperDocument.Applicability); }
            set { WrapperDocument.Applicability = EnumConverter.FromApplicability(value); }
        }

        public IModelCollection<IContract> RealizedContracts
        {
            // Lazy cache: the ?? operator creates the member on first read and stores it. The
            // property name given through nameof identifies the member to the factory.
            get { return (_realizedContractsMember ?? (_realizedContractsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.RealizedContracts, this, nameof(RealizedContracts)))).Collection; }
        }

        public IModelCollection<IContract> AllContracts
        {
            get { return (_allContractsMember ?? (_allContractsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.AllContracts, this, nameof(AllContracts)))).Collection; }
        }

        public IModelCollection<IConcept> InheritedConcepts
        {
            get { return (_inheritedConceptsMember ?? (_inheritedConceptsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.InheritedConcepts, this, nameof(InheritedConcepts)))).Collection; }
        }

        public IModelCollection<IConcept> AutoAppointedConcepts
        {
            get { return (_autoAppointedConceptsMember ?? (_autoAppointedConceptsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)))).Collection; }
        }

        public IModelCollection<IProperty> Properties
        {
            // Not cached: each read builds a new wrapping member through Registry, not
            // Registry.Factory, using the literal name "Properties".
            get { return Registry.CreateCollectionWrappingMember(WrapperDocument.Properties, this, "Properties").Collection; }
        }

        public IModelCollection<IPropertyOwnerScope> Scopes
        {
            get { return (_scopesMember ?? (_scopesMember = Registry.Factory.CreateCollectionMember(WrapperDocument.Scopes, this, nameof(Scopes)))).Collection; }
        }

        public IModelCollection<IElement> Elements
        {
            get { return (_elementsMember ?? (_elementsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.Elements, this, nameof(Elements)))).Collection; }
        }

        public IModelCollection<IDocumentOwner> DocumentOwners
        {
            get { return (_documentOwnersMember ?? (_documentOwnersMember = Registry.Factory.CreateCollectionMember(WrapperDocument.DocumentOwners, this, nameof(DocumentOwners)))).Collection; }
        }

        public IModelCollection<IBaseGroup> ParentGroups
        {
            get { return (_parentGroupsMember ?? (_parentGroupsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.ParentGroups, this, nameof(ParentGroups)))).Collection; }
        }

        public IModelCollection<IRestrictedListGroupPropertyOwnerItem> RestrictedListItems
        {
            get { return (_restrictedListItemsMember ?? (_restrictedListItemsMember = Registry.Factory.CreateCollectionMember(WrapperDocument.RestrictedListItems, this, nameof(RestrictedListItems)))).Collection; }
        }

        public IModelCollection<IFile> Files
        {
            get { return (_filesMember ?? (_filesMember = Registry.Factory.CreateCollectionMember(WrapperDocument.Files, this, nameof(Files)))).Collection; }
        }

        public ISerialNumbers SerialNumbers
        {
            get { return Registry.Factory.Create(WrapperDocument.SerialNumbers) as ISerialNumbers; }
        }

        public Guid Id
        {
            get { return WrapperDocument.Id; }
        }

        public bool IsInFavorites
        {
            get { return WrapperDocument.IsInFavorites; }
        }

        #endregion

        #region Свойства, связанные с Wrapper'ом
        /// <summary>
        /// Set once in the constructor. All the Wrapper* views and delegating members read it.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument WrapperDocument { get; }
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner WrapperGroupPropertyOwner => WrapperDocument;
        /// <summary>
        /// Checks membership by the restricted list's wrapper object.
        /// </summary>
        public bool IsInRestrictedList(IRestrictedList restrictedList)
        {
            return WrapperGroupPropertyOwner.IsInRestrictedList(restrictedList.WrapperRestrictedList);
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperDocument;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperDocument;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDocument;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDocument;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDocument;
        public IDeleteable WrapperDeleteableApiObject => WrapperDocument;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumberOwner WrapperSerialNumberOwner => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability.IApplicableApiObject WrapperApplicableApiObject => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperDocument;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFilesOwner WrapperFilesOwner => WrapperDocument;
        /// <summary>
        /// Passes the four numbers to the wrapper unchanged and without logging.
        /// </summary>
        public void DirectSetSerialNumbers(int vaultNumber, int referenceNumber, int catalogNumber, int groupNumber)
        {
            WrapperDocument.DirectSetSerialNumbers(vaultNumber, referenceNumber, catalogNumber, groupNumber);
        }

        public string GetDefaultLocation()
        {
            return WrapperDocument.GetDefaultLocation();

        }


        /// <summary>
        /// Each call returns a new ModelCollection bound to SubscriptionsManager. Assign consumes
        /// the lazy Select, and the hard cast to IProperty throws if the factory returns anything
        /// else for an item.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var wrapperResult = WrapperDocument.
                GetProperties(EnumConverter.FromPropertyCollectionOptions(options));

            var modelResult = new ModelCollection<IProperty>(SubscriptionsManager);
            modelResult.Assign(wrapperResult.Select(item => (IProperty) Registry.Factory.Create(item)));
            return modelResult;
        }

        public bool CanRealizeContract(IContract contract)
        {
            // A null contract is passed on as a null wrapper contract. How that case is handled is
            // up to the wrapper.
            return WrapperDocument.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperDocument.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperDocument.Realizes(contract?.WrapperContract);
        }

        /// <summary>
        /// Looks up by property definition code; the result is null if the factory result is not an
        /// IPropertyValue.
        /// </summary>
        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var wrapperResult = WrapperDocument.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(wrapperResult) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract becomes a null wrapper contract; ignoreEvents is passed through
            // unchanged.
            var wrapperResult = WrapperDocument.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(wrapperResult) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            var wrapperResult = WrapperDocument.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperResult) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            var wrapperResult = WrapperDocument.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperResult) as IContractRealization;
        }

        /// <summary>
        /// Moves within the favorites structure. Unlike moving to a document group, this is not
        /// logged.
        /// </summary>
        public void MoveTo(IFavoritesStructureItem targetStructureItem)
        {
            WrapperDocument.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public bool CanMoveTo(IFavoritesStructureItem targetStructureItem)
        {
            return WrapperDocument.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        /// <summary>
        /// Reads the old group before the move so that the log receives its name; reading
        /// OwnerGroup afterwards would give the destination. A null destination throws when
        /// WrapperDocumentGroup is read.
        /// </summary>
        private void MoveTo(IDocumentGroup destinationGroup)
        {
            var oldGroup = WrapperDocument.OwnerGroup;
            var newOwner = destinationGroup.WrapperDocumentGroup;
            DocumentLogger.LogMoving(() => WrapperDocument.MoveTo(newOwner), WrapperDocument, oldGroup.Name, newOwner.Name);
        }

        public override bool WrapperIsAlive()
        {
            // Returns false when there is no wrapper document; otherwise returns the wrapper's
            // IsAlive.
            return WrapperDocument?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base implementation runs before the wrapper document signs its derived objects.
            base.WrapperSignAllDerived();

            WrapperDocument?.SignAllDerived();
        }

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperDocument;

        
        #endregion
    }
}
