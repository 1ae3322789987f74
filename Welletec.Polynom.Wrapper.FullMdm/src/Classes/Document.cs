/*
 * Adapts one wrapper-layer document (WrapperDocument) to the API's IDocument and its related owner
 * interfaces, so nearly every member reads from or forwards to that single wrapped instance.
 * Scalar setters compare the old and new values and, when they differ, perform the write inside a
 * lambda handed to DocumentLogger, so edits reach the wrapper only through that logging call.
 * Moves, copies, deletes, file creation and owner linking follow the same lambda-through-logger
 * pattern, while contract, property and favorites operations go straight to the wrapper or to
 * Registry.PropertyOwnerBehavior. Wrapper results become API objects through Registry.Factory, and
 * collection properties are built by Ensure... calls that keep their member in a per-collection
 * field. The constructor must assign WrapperDocument before subscribing and building the
 * identifier, since both read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using WApplicability = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using WBOSimpleProvider = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using WCommonCatalogization = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using WPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using WClassIds = Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using WFavorites = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using WOwnership = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using WSerialNumbers = Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage;
using WRecent = Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using WCatalogization = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using WContracts = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using WDocuments = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using WOwnerProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class Document : ApiObject, IDocument
    {
        #region Private members
        /// <summary>
        /// Each field below holds the member behind one collection property and is passed by ref to
        /// the matching Ensure... call, so that call can store the member it builds there and get
        /// it back on later reads; every field starts as null.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>>? _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>>? _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>>? _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IDocumentOwner>>? _documentOwnersMember;
        private SoftReference<ICollectionWrappingMember<IElement>>? _elementsMember;
        private SoftReference<ICollectionWrappingMember<IFile>>? _filesMember;
        private SoftReference<ICollectionWrappingMember<IConcept>>? _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IBaseGroup>>? _parentGroupsMember;
        private SoftReference<ICollectionWrappingMember<IContract>>? _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IRestrictedListGroupPropertyOwnerItem>>?
            _restrictedListItemsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>>? _scopesMember;
        #endregion

        public Document(
            WDocuments.IDocument wrapperDocument,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read
            // WrapperDocument.
            WrapperDocument = wrapperDocument;

            MainPropertySubscriber.SubscribeTo(WrapperDocument, SubscriptionPriority.Medium);

            // Корректно, поскольку в моделях есть одноименный класс тоже.
            if (System.Enum.TryParse<ObjectType>(nameof(Document), out ObjectType type))
            {
                // Reached only when ObjectType has a member named exactly "Document"; otherwise
                // TryParse returns false and Identifier keeps whatever value the base class
                // leaves, so renaming either side quietly skips this assignment.
                Identifier = new ApiObjectIdentifier(type, WrapperDocument.ObjectId);
            }
        }

        #region Private properties

        /// <summary>
        /// Both loggers are looked up through Registry on every access rather than stored, so they
        /// follow whatever EventLoggersSource the registry holds at call time.
        /// </summary>
        private DocumentLogger DocumentLogger => Registry.EventLoggersSource.DocumentLogger;
        private DocumentOwnerLogger DocumentOwnerLogger => Registry.EventLoggersSource.DocumentOwnerLogger;

        #endregion

        #region Protected members

        /// <summary>
        /// Converted from the wrapper's storage type on each read; nothing is cached here.
        /// </summary>
        public override ObjectStorageType WrapperStorageType =>
            EnumConverter.ToObjectStorageType(WrapperDocument.StorageType);

        public override bool WrapperWriteAccess => WrapperDocument.WriteAccess;

        #endregion

        #region Public properties /-methods-/ events
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime CreationDate
        {
            get => WrapperDocument.CreationDate;
            // The setter never assigns directly: the wrapper is written only inside the lambda
            // given to LogPropertyEditing, which also receives the wrapper, the display name and
            // both values. Assigning the date the document already holds produces no log entry, no
            // write and no registration.
            set
            {
                var oldValue = CreationDate;
                var newValue = value;

                if (oldValue != newValue)
                {
                    DocumentLogger.LogPropertyEditing(
                        (document, _, newValue) => document.CreationDate = newValue,
                        WrapperDocument,
                        StringResources.CreationDate,
                        oldValue,
                        newValue);

                    // Registers the wrapper document together with the creation-date property
                    // definition; this runs after logging, only when the value changed, and no
                    // other setter here does it.
                    Registry.PropertiesModelRegistry.RegisterManualModifiedObject(
                        WrapperDocument,
                        Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry.DateOfCreationPropDef);
                }
            }
        }

        public string UniqueId
        {
            get => WrapperDocument.UniqueId;
            // Same compare-then-log pattern as CreationDate; string != is ordinal value equality,
            // so a change of letter case alone counts as a change and is logged.
            set
            {
                var oldValue = UniqueId;
                var newValue = value;

                if (oldValue != newValue)
                {
                    DocumentLogger.LogPropertyEditing(
                        (document, _, newValue) => document.UniqueId = newValue,
                        WrapperDocument,
                        StringResources.UniqueId,
                        oldValue,
                        newValue);
                }
            }
        }

        public string Name
        {
            get => WrapperDocument.Name;
            // Compared by value; null and an empty string differ, so switching a name between them
            // is logged as an edit.
            set
            {
                var oldValue = Name;
                var newValue = value;

                if (oldValue != newValue)
                {
                    DocumentLogger.LogPropertyEditing(
                        (document, _, newValue) => document.Name = newValue,
                        WrapperDocument,
                        StringResources.Name,
                        oldValue,
                        newValue);
                }
            }
        }

        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperDocument.Description;
            // The only setter here that goes through LogPropertyEditingWithoutValues; both values
            // are still passed to it, and the wrapper is written only from within the lambda.
            set
            {
                var oldValue = Description;
                var newValue = value;

                if (oldValue != newValue)
                {
                    DocumentLogger.LogPropertyEditingWithoutValues(
                        (document, _, newValue) => document.Description = newValue,
                        WrapperDocument,
                        StringResources.Description,
                        oldValue,
                        newValue);
                }
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public string Designation
        {
            get => WrapperDocument.Designation;
            // Marked as a role member, yet edited exactly like the plain string attributes above.
            set
            {
                var oldValue = Designation;
                var newValue = value;

                if (oldValue != newValue)
                {
                    DocumentLogger.LogPropertyEditing(
                        (document, _, newValue) => document.Designation = newValue,
                        WrapperDocument,
                        StringResources.Designation,
                        oldValue,
                        newValue);
                }
            }
        }

        // ReSharper disable once InconsistentNaming
        public Protection GetProtection()
        {
            // The cast keeps the numeric value, so the wrapper's protection enum and Protection
            // are matched by number, not by member name.
            return (Protection)WrapperDocument.GetProtection();
        }

        /// <summary>
        /// A missing TileImage gives null to Create, and the as cast yields null whenever the
        /// created object is not an IImagePropertyValue, so callers can receive null despite the
        /// non-nullable type.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperDocument.TileImage?.Value)
            as IImagePropertyValue;

        /// <summary>
        /// contextGroup takes no part in the result, which is the same as GetProperties(options)
        /// for any group passed.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(
            IBaseGroup contextGroup,
            PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        /// <summary>
        /// Builds a default value proxy from the definition's wrapper and takes its default measure
        /// unit, or null when none is set, then lets PropertyDefinition attach that value to this
        /// document; the out result is discarded. Both casts require the concrete
        /// PropertyDefinition class and throw InvalidCastException for any other
        /// IPropertyDefinition implementation.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var propertyValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            var measureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

            // ВНИМАНИЕ: Добавлять логирование тут нельзя, требуется писать конкретные события. Создавать новое свойство действительно можно и здесь, но нужно правильно формировать значения
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(
                WrapperDocument,
                propertyDefinition.WrapperPropertyDefinition,
                propertyValue,
                measureUnit,
                out _);
        }

        /// <summary>
        /// Definitions are processed in order with no rollback: if one throws, the properties
        /// created before it remain on the document.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        /// <summary>
        /// Returns whatever PropertyDefinition.DeleteOwnProperty reports for this document; the
        /// same concrete-type cast as in CreateOwnProperty applies.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // ВНИМАНИЕ: Логирование в методе нет, требуется писать конкретные события
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperDocument);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue? AssignPropertyValue(
            IPropertyDefinition definition,
            IContract? contract,
            IPropertyValueData data)
        {
            // Hands control back to the definition with this API object, so the assignment itself
            // is carried out on the definition side.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // WrapperPropertyOwner is the same WrapperDocument seen as a property owner; the null
            // and false arguments are fixed here.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
        }

        public bool IsValueValidByUniqueness(
            IPropertyDefinition definition,
            IContract? contract,
            IPropertyValueData valueData)
        {
            // Like AssignPropertyValue, the check is delegated to the definition with this
            // document as owner.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// The file logger runs the AddFile lambda and is given the reference of the catalog that
        /// holds the document's owner group.
        /// </summary>
        public IFile CreateFile(string name, byte[] body, Guid? id = null)
        {
            var fileLogger = Registry.EventLoggersSource.FileLogger;
            // WrapperFilesOwner returns WrapperDocument, so this as cast gives the document itself
            // whenever it exists; the chain then reads OwnerGroup.ParentCatalog.Reference.
            var catalogReference = (WrapperFilesOwner as WDocuments.IDocument)?.OwnerGroup.ParentCatalog.Reference;
            // A supplied id is used when HasId accepts it; otherwise a new id comes from
            // CombGuidHelper.NewGuid.
            var file = fileLogger.LogCreating(
                () => WrapperFilesOwner.AddFile(body, name, id.HasId() ? id.Value : CombGuidHelper.NewGuid()),
                catalogReference);

            // The factory turns the wrapper file returned through the logger into the API IFile.
            return Registry.Factory.CreateFile(file);
        }

        public IDocument CopyTo(
            IDocumentGroup destinationGroup,
            string nameOfTheCopy,
            ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None)
        {
            // Options are converted and the link-scope check function is fetched before logging
            // starts, so both are ready when the logger runs the copy lambda.
            var coreOptions = EnumConverter.FromClassificationItemCopyingOptions(options);
            var checkLinkScopes = Registry.Factory.GetCheckLinkScopesFunc();
            // The lambda ignores its argument, casts WrapperDocument to IGroupPropertyOwner to
            // reach its CopyTo, passes null as the fourth argument and casts the copy back to a
            // wrapper document; the logger's return value is that copy.
            var copiedDocument = DocumentLogger.LogCopying(
                (_) =>
                    (WDocuments.IDocument)((WCatalogization.IGroupPropertyOwner)WrapperDocument).CopyTo(
                        destinationGroup.WrapperDocumentGroup,
                        nameOfTheCopy,
                        coreOptions,
                        null,
                        checkLinkScopes),
                WrapperDocument);

            // The direct cast throws if the factory returns some type other than IDocument for the
            // copy.
            return (IDocument)Registry.Factory.Create(copiedDocument);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IDocumentGroup OwnerGroup
        {
            get => Registry.Factory.Create(WrapperDocument.OwnerGroup) as IDocumentGroup;
            // Assigning OwnerGroup is a move through the private MoveTo, so the change is logged
            // with the old and new group names.
            set => MoveTo(value);
        }

        public IBaseGroup OwnerBaseGroup
        {
            get => Registry.Factory.Create(WrapperDocument.OwnerBaseGroup) as IBaseGroup;
            // A base group that is not an IDocumentGroup becomes null here, and the private MoveTo
            // then throws on reading its WrapperDocumentGroup.
            set => MoveTo(value as IDocumentGroup);
        }

        public void Delete()
        {
            // Deletion happens inside the lambda run by the logger, which is also given the
            // document for its entry.
            DocumentLogger.LogDeleting(() => WrapperDocument.Delete(), WrapperDocument);
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Unlike CanRealizeContract, the API contract itself is passed, not its
            // WrapperContract; the as cast gives null if the factory result is not an
            // IContractRealization.
            var realizeContract = Registry.PropertyOwnerBehavior.RealizeContract(WrapperDocument, contract);

            return Registry.Factory.Create(realizeContract) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            // Same argument shape as RealizeContract; the behavior's answer is returned unchanged.
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperDocument, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperDocument, contractPropertySource);
        }

        public void LinkDocumentOwner(IDocumentOwner documentOwner)
        {
            // The link call runs inside the owner logger, which receives the owner's and the
            // document's wrapper objects.
            DocumentOwnerLogger.LogDocumentLinking(
                () => WrapperDocument.LinkDocumentToOwner(documentOwner.WrapperDocumentOwner),
                documentOwner.WrapperDocumentOwner,
                WrapperDocument);
        }

        public bool UnlinkDocumentOwner(IDocumentOwner documentOwner)
        {
            // Starts false and is set only inside the lambda, so the method returns false whenever
            // the logger does not run the unlink call.
            bool result = false;

            DocumentOwnerLogger.LogDocumentUnlinking(
                () => result = WrapperDocument.UnlinkDocumentFromOwner(documentOwner.WrapperDocumentOwner),
                documentOwner.WrapperDocumentOwner,
                WrapperDocument);

            return result;
        }
        #endregion


        #region IDocument members

        #region Public Methods

        /// <summary>
        /// Explicit implementation so the interface's MoveTo reaches the logged private MoveTo; the
        /// public MoveTo overloads on the class take favorites items instead.
        /// </summary>
        void IDocument.MoveTo(IDocumentGroup destinationGroup)
        {
            MoveTo(destinationGroup);
        }

        public bool CanMoveTo(IDocumentGroup destinationGroup)
        {
            // Only asks the wrapper; nothing is moved or logged.
            return WrapperDocument.CanMoveTo(destinationGroup.WrapperDocumentGroup);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Unlike the string and date setters, this one converts and writes directly, without an
        /// equality check or a log entry.
        /// </summary>
        public Applicability Applicability
        {
            get => EnumConverter.ToApplicability(WrapperDocument.Applicability);
            set => WrapperDocument.Applicability = EnumConverter.FromApplicability(value);
        }

        /// <summary>
        /// WrapperDocument.RealizedContracts is read on every access and passed with the field by
        /// ref; the trailing ! asserts the Ensure call returns non-null. The collection properties
        /// below follow the same shape.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts =>
            Registry.Factory.EnsureCollectionMember(
                        ref _realizedContractsMember,
                        WrapperDocument.RealizedContracts,
                        this,
                        nameof(RealizedContracts))!.Collection;

        public IModelCollection<IContract> AllContracts =>
            Registry.Factory.EnsureCollectionMember(
                        ref _allContractsMember,
                        WrapperDocument.AllContracts,
                        this,
                        nameof(AllContracts))!.Collection;

        public IModelCollection<IConcept> InheritedConcepts =>
            Registry.Factory.EnsureCollectionMember(
                        ref _inheritedConceptsMember,
                        WrapperDocument.InheritedConcepts,
                        this,
                        nameof(InheritedConcepts))!.Collection;

        public IModelCollection<IConcept> AutoAppointedConcepts =>
            Registry.Factory.EnsureCollectionMember(
                        ref _autoAppointedConceptsMember,
                        WrapperDocument.AutoAppointedConcepts,
                        this,
                        nameof(AutoAppointedConcepts))!.Collection;

        /// <summary>
        /// Unlike the collections around it, Properties goes through
        /// Registry.EnsureCollectionWrappingMember and passes its source as a delegate, so
        /// WrapperDocument.Properties is read only when that call invokes it.
        /// </summary>
        public IModelCollection<IProperty> Properties =>
            Registry.EnsureCollectionWrappingMember(
                        ref _propertiesMember,
                        () => WrapperDocument.Properties,
                        this,
                        nameof(Properties))!.Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes =>
            Registry.Factory.EnsureCollectionMember(
                        ref _scopesMember,
                        WrapperDocument.Scopes,
                        this,
                        nameof(Scopes))!.Collection;

        #endregion

        #endregion

        #region IWDocument members

        #region Properties

        public IModelCollection<IElement> Elements =>
            Registry.Factory.EnsureCollectionMember(
                        ref _elementsMember,
                        WrapperDocument.Elements,
                        this,
                        nameof(Elements))!.Collection;

        public IModelCollection<IDocumentOwner> DocumentOwners =>
            Registry.Factory.EnsureCollectionMember(
                        ref _documentOwnersMember,
                        WrapperDocument.DocumentOwners,
                        this,
                        nameof(DocumentOwners))!.Collection;

        #endregion

        #endregion

        #region IGroupPropertyOwner members

        #region Properties

        public IModelCollection<IBaseGroup> ParentGroups =>
            Registry.Factory.EnsureCollectionMember(
                        ref _parentGroupsMember,
                        WrapperDocument.ParentGroups,
                        this,
                        nameof(ParentGroups))!.Collection;

        public IModelCollection<IRestrictedListGroupPropertyOwnerItem?> RestrictedListItems =>
            Registry.Factory.EnsureCollectionMember(
                        ref _restrictedListItemsMember,
                        WrapperDocument.RestrictedListItems,
                        this,
                        nameof(RestrictedListItems))!.Collection;

        public bool IsInRestrictedList(IRestrictedList restrictedList)
        {
            // Asks the wrapper's group-owner view, passing the restricted list's wrapper object.
            return WrapperGroupPropertyOwner.IsInRestrictedList(restrictedList.WrapperRestrictedList);
        }

        #endregion

        #endregion

        #region IFilesOwner members

        #region Properties

        public IModelCollection<IFile> Files =>
            Registry.Factory.EnsureCollectionMember(
                        ref _filesMember,
                        WrapperDocument.Files,
                        this,
                        nameof(Files))!.Collection;

        #endregion

        #endregion

        #region ISerialNumberOwner members

        #region Properties

        /// <summary>
        /// The as cast gives null whenever the factory result is not an ISerialNumbers.
        /// </summary>
        public ISerialNumbers? SerialNumbers => Registry.Factory.Create(WrapperDocument.SerialNumbers) as ISerialNumbers;

        public Guid Id => WrapperDocument.Id;
        public bool IsInFavorites => WrapperDocument.IsInFavorites;

        #endregion

        #region Methods

        public void DirectSetSerialNumbers(
            int vaultNumber,
            int referenceNumber,
            int catalogNumber,
            int groupNumber)
        {
            // The four numbers go to the wrapper unchanged, with no logging and no range checks
            // here.
            WrapperDocument.DirectSetSerialNumbers(
                vaultNumber,
                referenceNumber,
                catalogNumber,
                groupNumber);
        }

        #endregion

        #endregion

        #region ILocateableApiObject members

        #region Methods

        public string GetDefaultLocation()
        {
            return WrapperDocument.GetDefaultLocation();
        }

        #endregion

        #endregion

        #region IPropertyOwner members

        #region Methods

        public IModelCollection<IProperty> GetProperties(
            PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Builds a new ModelCollection on every call, converting each wrapper property through
            // the factory; unlike Properties, nothing is kept in a field between calls.
            var properties = WrapperDocument.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));

            var result = new ModelCollection<IProperty>(SubscriptionsManager);
            // The direct cast throws if the factory returns anything other than an IProperty for
            // an item.
            result.Assign(properties.Select((item) => (IProperty)Registry.Factory.Create(item)));

            return result;
        }
        public bool CanRealizeContract(IContract contract)
        {
            // A null contract is forwarded as null to the wrapper, which decides the answer;
            // CanDerealizeContract and Realizes below do the same.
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

        public IPropertyValue? GetPropertyValue(string propDefCode)
        {
            // The as cast gives null when the factory result is not an IPropertyValue.
            var propertyValue = WrapperDocument.GetPropertyValue(propDefCode);

            return Registry.Factory.Create(propertyValue) as IPropertyValue;
        }

        public IProperty? GetProperty(string propDefCode, IContract? contract = null, bool ignoreEvents = false)
        {
            // A null contract passes no wrapper contract on, and ignoreEvents is forwarded as
            // given.
            var property = WrapperDocument.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IProperty? GetProperty(IPropertyQualifier? propertyQualifier, bool ignoreEvents = false)
        {
            var property = WrapperDocument.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IContractRealization? GetContractRealization(IContract? contract)
        {
            var contractRealization = WrapperDocument.GetContractRealization(contract?.WrapperContract);

            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        #endregion

        #endregion

        #region IFavoritesStructureItem members
        public void MoveTo(IFavoritesStructureItem? targetStructureItem)
        {
            // Favorites moves go straight to the wrapper without DocumentLogger, unlike moves
            // between document groups; a null target is passed on as null.
            WrapperDocument.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        public  bool CanMoveTo(IFavoritesStructureItem? targetStructureItem)
        {
            return WrapperDocument.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
        }

        #endregion

        #region Private Methods

        private void MoveTo(IDocumentGroup destinationGroup)
        {
            // Read before the move so the log entry receives the name the owner group had
            // beforehand; the logger then runs the actual move.
            var oldCatalog = WrapperDocument.OwnerGroup;
            var newCatalog = destinationGroup.WrapperDocumentGroup;

            DocumentLogger.LogMoving(
                () =>
                    WrapperDocument.MoveTo(newCatalog),
                WrapperDocument,
                oldCatalog.Name,
                newCatalog.Name);
        }
        #endregion

        public override bool WrapperIsAlive()
        {
            // A null WrapperDocument counts as not alive instead of throwing.
            return WrapperDocument?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // Base marking runs first, then the wrapper document's own; a null wrapper skips the
            // second step.
            base.WrapperSignAllDerived();
            WrapperDocument?.SignAllDerived();
        }

        /// <summary>
        /// Every wrapper view below returns the same WrapperDocument instance typed as a different
        /// wrapper interface, so all interface members of this class reach one object.
        /// </summary>
        public WRecent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperDocument;
        public WDocuments.IDocument WrapperDocument { get; }
        public WCatalogization.IGroupPropertyOwner WrapperGroupPropertyOwner => WrapperDocument;
        public WOwnership.IPropertyOwner WrapperPropertyOwner => WrapperDocument;
        public WOwnership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperDocument;

        public WCommonCatalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperDocument;
        public WPresentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDocument;
        public WPresentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDocument;
        public WPresentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDocument;
        public IDeleteable WrapperDeleteableApiObject => WrapperDocument;
        public WBOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperDocument;
        public WSerialNumbers.ISerialNumberOwner WrapperSerialNumberOwner => WrapperDocument;
        public WApplicability.IApplicableApiObject WrapperApplicableApiObject => WrapperDocument;
        public WClassIds.IAbleToHaveUniqueId WrapperAbleToHaveUniqueId => WrapperDocument;
        public WFavorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperDocument;
        public WDocuments.IFilesOwner WrapperFilesOwner => WrapperDocument;
    }
}
