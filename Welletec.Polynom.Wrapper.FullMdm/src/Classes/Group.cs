/*
 * Adapts a wrapper-layer standard-references group to the FullMdm IGroup interface, mostly by
 * forwarding each call to WrapperGroup. Wrapper objects that come back are turned into API objects
 * through Registry.Factory, and enums are mapped across in both directions by extension methods.
 * Collection members are built on first read and held in SoftReference fields that are passed by
 * ref to the factory. Calls that change the model, such as moving, copying, creating elements,
 * linking documents or changing multi-classification, run inside an event logger lambda, and any
 * result is captured in a local. The constructor sets Logger, WrapperGroup, the subscription and
 * Identifier, and the other members rely on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using IGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup;
using IBaseGroup = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroup;
using ICatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICatalog;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;
using IElementFactory = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory;
using IGroupOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupOwner;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;
using IPropertyOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner;
using IPropertyOwnerScope = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScope;
using IPropertyOwnerScopeItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwnerScopeItem;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;
using IPropertyValueData = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValueData;
using IImagePropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IImagePropertyValue;
using IContract = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContract;
using IContractRealization = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractRealization;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;
using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
using IOwnedDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IOwnedDocument;
using IConcept = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConcept;
using ILinkDefinitionEnd = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd;
using IMultiCatalogedItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMultiCatalogedItem;
using IStatisticItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStatisticItem;
using ObjectType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType;
using ObjectStorageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType;
using Protection = Welletec.Polynom.Wrapper.FullMdm.Enums.Protection;
using PropertyCollectionOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.PropertyCollectionOptions;
using ClassificationCopyingOptions = Welletec.Polynom.Wrapper.FullMdm.Enums.ClassificationCopyingOptions;
using Applicability = Welletec.Polynom.Wrapper.FullMdm.Enums.Applicability;

namespace  Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class Group : MultiGroup
                         , IGroup
    {
        /// <summary>
        /// Cache fields for the collection properties further down, one per collection. Each field
        /// is passed by ref to an Ensure…Member call together with the wrapper collection and the
        /// member name, so the factory can fill it when the property is first read.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IOwnedDocument>> _allDocumentsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IDocument>> _documentsMember;
        private SoftReference<ICollectionWrappingMember<IElement>> _elementsMember;
        private SoftReference<ICollectionWrappingMember<IGroup>> _groupsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<ILinkDefinitionEnd>> _linkDefinitionEndsMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

        /// <summary>
        /// Stores the wrapper group and subscribes to it before any member is used, since almost
        /// every other member reads WrapperGroup.
        /// </summary>
        public Group(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup wrapperGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperGroup, registry, subscriptionsManager, objectIdMapper)
        {
            // Takes the group-specific logger from the registry. RemoveElement, MoveTo, CopyTo and
            // AddElement all log through it.
            Logger = Registry.EventLoggersSource.GroupLogger;
            WrapperGroup = wrapperGroup;
            // Subscribes MainPropertySubscriber to the wrapper group at InterfaceWrapper priority,
            // so changes on the wrapper reach this API object.
            MainPropertySubscriber.SubscribeTo(WrapperGroup, new SubscriptionInfo(SubscriptionPriority.InterfaceWrapper));
            // Parses the ObjectType member named "Group". If the parse fails, Identifier is not
            // assigned here.
            if (Enum.TryParse("Group", out ObjectType _wrapperObjectType))
            {
                // Builds the identifier from the object type and the wrapper's ObjectId. The cast
                // to IIdentificable throws InvalidCastException if the wrapper group does not
                // implement it.
                Identifier = new ApiObjectIdentifier(_wrapperObjectType, ((IIdentificable)WrapperGroup).ObjectId);
            }
        }
        /// <summary>
        /// Element and document-owner loggers are looked up on the registry at every access rather
        /// than stored in fields.
        /// </summary>
        private ElementLogger ElementLogger => Registry.EventLoggersSource.ElementLogger;
        private DocumentOwnerLogger DocumentOwnerLogger => Registry.EventLoggersSource.DocumentOwnerLogger;

        /// <summary>
        /// Maps the wrapper's storage type to the FullMdm ObjectStorageType on every read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperGroup.StorageType.ToObjectStorageType();
        public override bool WrapperWriteAccess => WrapperGroup.WriteAccess;

        /// <summary>
        /// Lets the property-owner scope registry enumerate owners of type T, using this wrapper
        /// group as the scope.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(this.WrapperGroup);
        }
        /// <summary>
        /// Plain numeric cast of the wrapper protection value to the FullMdm Protection enum, so
        /// the two enums must agree on their underlying values.
        /// </summary>
        public Protection GetProtection()  => (Protection)this.WrapperGroup.GetProtection();

        /// <summary>
        /// Same scope lookup as GetEnumerable, but the registry returns a model collection instead
        /// of a sequence.
        /// </summary>
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(this.WrapperGroup);
        }
        /// <summary>
        /// Returns a delegate rather than a collection, so FilteredItemsOrdered is read each time
        /// the delegate is invoked, not when the property is read.
        /// </summary>
        public override Func<Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject>> WrapperItems => () => this.WrapperGroup.FilteredItemsOrdered;

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Passes this API object, not the wrapper group, so the registry works at the FullMdm
            // level. The simplify flag is forwarded unchanged.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        /// <summary>
        /// Delegates to the options-only overload below, which builds a new collection from the
        /// wrapper group's properties.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            return GetProperties(options);
        }

        /// <summary>
        /// Creates this group's own property for the definition with the definition's default
        /// value. The default value proxy comes from the wrapper definition, and the default
        /// measure unit is null when the definition has none.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            var defaultPropertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();

            // The cast to the concrete PropertyDefinition throws InvalidCastException for any
            // other IPropertyDefinition implementation. The same cast appears in the assignment
            // below and in DeleteOwnProperty.
            var defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;

            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(
                WrapperGroup,
                propertyDefinition.WrapperPropertyDefinition,
                defaultPropertyValueProxy,
                defaultMeasureUnit,
                out var _);
        }

        /// <summary>
        /// Creates the properties one at a time in enumeration order. If one definition throws, the
        /// properties already created stay in place and the rest are not attempted.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The concrete definition removes this group's own property and reports success as a
            // bool.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperGroup);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // The definition does the assignment and receives this API group as the owner,
            // together with the contract and the value data.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // Evaluates the formulas of this group as a property owner, with null as the second
            // argument.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            // Uniqueness is checked by the definition against this group, the contract and the
            // candidate value.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        /// <summary>
        /// Wrapper-layer group set once in the constructor. Every Wrapper… view below returns this
        /// same object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup WrapperGroup { get; }

        public bool CanAddElement(IElement element)
        {
            // A null element passes null to the wrapper check, because of the null-conditional
            // access.
            return WrapperGroup.CanCreateMultiCatalogedElement(element?.WrapperElement);
        }

        public bool RemoveElement(IElement element)
        {
            // The element must not be null, because its wrapper is read before logging starts.
            var wrapperElement = element.WrapperElement;
            bool result = false;
            // The logger runs the exclusion inside the lambda. result stays false unless the
            // lambda runs and the wrapper reports that the element was excluded.
            Logger.LogMultiClassificationElementRemoving(() => { result = WrapperGroup.ExcludeMultiCatalogedElement(wrapperElement); }, WrapperGroup, wrapperElement);
            return result;
        }

        public bool CanMoveTo(IGroupOwner groupOwner)
        {
            // A base-group target is tested first, so an owner that is both a base group and a
            // catalog is treated as a group. A null owner fails both tests.
            if (groupOwner?.WrapperGroupOwner is Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup baseGroup)
            {
                return this.WrapperBaseGroup.CanMoveTo(baseGroup);
            }
            if (groupOwner?.WrapperGroupOwner is Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog catalog)
            {
                return this.WrapperGroup.CanMoveTo(catalog);
            }
            // Any other kind of owner, or a null one, cannot receive this group.
            return false;
        }

        public bool MoveTo(IGroupOwner groupOwner)
        {
            // Both casts are made up front. At most one is expected to succeed, and the lambda
            // below picks the group move when the group cast succeeded.
            var group = groupOwner?.WrapperGroupOwner as Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
            var catalog = groupOwner?.WrapperGroupOwner as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog;
            // Current parent name for the log: the parent group's name when there is one,
            // otherwise the parent catalog's name.
            var name = this.WrapperGroup.ParentGroup != null ? this.WrapperGroup.ParentGroup.Name : this.WrapperGroup.ParentCatalog.Name;
            bool result = false;
            // Example: a group under group "A" moved to catalog "C" logs "A" as the source, calls
            // MoveTo with the catalog, and logs "C" as the target. When neither cast succeeds, the
            // catalog overload receives null and the logged target name is null.
            Logger.LogMoving(catalogNode => { result = group is not null ? catalogNode.MoveTo(group) : catalogNode.MoveTo(catalog); }, this.WrapperGroup, name, group is not null ? group.Name : catalog?.Name);
            return result;
        }

        public IGroup CopyTo(IGroupOwner groupOwner, string nameOfTheCopy, ClassificationCopyingOptions options = ClassificationCopyingOptions.None)
        {
            // Converts the FullMdm copying options to the wrapper enum once, before the logged
            // copy starts.
            var wrapperClassificationCopyingOptions = options.FromClassificationCopyingOptions();

            var copyOfWrapperObject = Logger.LogCopying(_ =>
            {
                Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup newWrapperGroup;

                // A catalog owner gets the copy at its root. Any other owner is cast to IGroup,
                // which throws InvalidCastException for other owner types, and a null owner fails
                // when WrapperGroup is read.
                if (groupOwner is ICatalog catalog)
                {
                    newWrapperGroup = WrapperGroup.CopyTo(catalog.WrapperCatalog, nameOfTheCopy, wrapperClassificationCopyingOptions);
                }
                else
                {
                    var newGroup = ((IGroup)groupOwner).WrapperGroup;
                    newWrapperGroup = WrapperGroup.CopyTo(newGroup, nameOfTheCopy, wrapperClassificationCopyingOptions);
                }

                return newWrapperGroup;
            }, this.WrapperGroup);

            // The copied wrapper group is wrapped by the factory and cast to IGroup.
            return (IGroup)Registry.Factory.Create(copyOfWrapperObject);
        }

        /// <summary>
        /// Computed again on every read: gathers statistics over the whole hierarchy with the
        /// default delete options and the common registry's id generator. Each wrapper item becomes
        /// an API statistic item, and ToList materializes the result.
        /// </summary>
        public IReadOnlyList<IStatisticItem> Statistic => WrapperGroup.GetStatistic(StatisticOptions.WithHierarchy, GroupDeleteStatisticOptions.Default, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator, Registry.PropertiesModelRegistry.CommonModelRegistry).Items.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

        public IGroup CreateGroup(string name, bool? isEntry = null, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // When the caller's id passes HasId it is used. Otherwise a new comb GUID is
            // generated.
            var groupId = id.HasId() ? id.Value : CombGuidHelper.NewGuid();

            // The new group is created under this group when WrapperGroup is set, and under the
            // parent catalog otherwise. Unlike CreateElement, this creation is not wrapped in a
            // logger.
            var wrapperGroup = WrapperGroup != null
                ? Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.CreateGroup(groupId, WrapperGroup, name)
                : Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.CreateGroup(groupId, ParentCatalog.WrapperCatalog, name);

            // Icon code and entry flag are applied after creation and only when given. Omitted
            // values keep whatever the wrapper assigned by default.
            if (iconCode.HasValue)
            {
                wrapperGroup.IconCode = iconCode.Value;
            }

            if (isEntry.HasValue)
            {
                wrapperGroup.IsEntry = isEntry.Value;
            }

            // The factory turns the new wrapper group into its FullMdm wrapper.
            return Registry.Factory.CreateGroup(wrapperGroup);
        }

        public IElement CreateElement(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent, Protection protection = Protection.None)
        {
            // Element creation runs inside the element logger, which returns the lambda's result.
            var wrapperElement = ElementLogger.LogCreating(() =>
            {
                // Protection is passed as its byte value. The id overload of CreateElement is used
                // only when the id passes HasId.
                return id.HasId() ? WrapperGroup.CreateElement(id.Value, name, (byte)protection) : WrapperGroup.CreateElement(name, (byte)protection);
            }, WrapperGroup);

            return Registry.Factory.CreateElement(wrapperElement);
        }

        public void LinkDocument(IDocument document)
        {
            // The document links itself to this group as owner, inside the document-owner logger.
            // The document must not be null.
            DocumentOwnerLogger.LogDocumentLinking(() => { document.WrapperDocument.LinkDocumentToOwner(WrapperGroup); }, WrapperGroup, document.WrapperDocument);
        }

        public bool UnlinkDocument(IDocument document)
        {
            bool result = false;
            // Returns false unless the logged lambda runs and the wrapper reports that the
            // document was unlinked.
            DocumentOwnerLogger.LogDocumentUnlinking(() => { result = document.WrapperDocument.UnlinkDocumentFromOwner(WrapperGroup); }, WrapperGroup, document.WrapperDocument);
            return result;
        }

        /// <summary>
        /// When the wrapper has no tile image, null goes to the factory. The as cast yields null
        /// when the created object is not an image value.
        /// </summary>
        public IImagePropertyValue TileImage => (Registry.Factory.Create(WrapperGroup.TileImage?.Value)) as IImagePropertyValue;

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public IMultiCatalogedItem AddElement(IElement element)
        {
            // A null element passes null on to the wrapper. The method carries the Unsafe
            // meta-operation option.
            var wrapperElement = element?.WrapperElement;
            // The multi-cataloged entry is created inside the group logger, and its wrapper result
            // is then wrapped.
            var wrapperResult = Logger.LogMultiClassificationElementAdding(() => { return WrapperGroup.CreateMultiCatalogedElement(wrapperElement); }, WrapperGroup, wrapperElement);
            // The as cast yields null if the factory does not produce an IMultiCatalogedItem.
            return Registry.Factory.Create(wrapperResult) as IMultiCatalogedItem;
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public IMultiCatalogedItem AddElement(IElement element, Guid multiCatalogedItemId)
        {
            var wrapperElement = element?.WrapperElement;
            // Same as the overload above, except that the new multi-cataloged entry takes the id
            // the caller supplies.
            var wrapperResult = Logger.LogMultiClassificationElementAdding(() => { return WrapperGroup.CreateMultiCatalogedElement(wrapperElement, multiCatalogedItemId); }, WrapperGroup, wrapperElement);
            return Registry.Factory.Create(wrapperResult) as IMultiCatalogedItem;
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Unlike CanRealizeContract, the API contract is passed as it is to the owner
            // behavior, not its wrapper. The resulting realization is then wrapped.
            var realization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperGroup, contract);
            return Registry.Factory.Create(realization) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            // Removal of the realization is left to the shared property-owner behavior, which
            // returns whether it succeeded.
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperGroup, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            // The dynamic property is added through the same shared owner behavior used for
            // contracts.
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperGroup, contractPropertySource);
        }

        /// <summary>
        /// Reads and writes go through the applicable-object view of the wrapper group, with
        /// conversion to and from the FullMdm enum on each access.
        /// </summary>
        public Applicability Applicability 
        { 
            get => WrapperApplicableApiObject.Applicability.ToApplicability();
            set => WrapperApplicableApiObject.Applicability = value.FromApplicability();
        }

        /// <summary>
        /// Collection properties share one pattern: the cache field by ref, the wrapper collection,
        /// this owner and the member name go to the factory, and its Collection is returned.
        /// </summary>
        public IModelCollection<IOwnedDocument> AllDocuments => Registry.Factory.EnsureCollectionMember(ref _allDocumentsMember, this.WrapperGroup.AllDocuments, this, nameof(AllDocuments)).Collection;
        public IModelCollection<IDocument> Documents => Registry.Factory.EnsureCollectionMember(ref _documentsMember, this.WrapperGroup.Documents, this, nameof(Documents)).Collection;
        public IModelCollection<IContract> RealizedContracts => Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, this.WrapperGroup.RealizedContracts, this, nameof(RealizedContracts)).Collection;
        public IModelCollection<IContract> AllContracts => Registry.Factory.EnsureCollectionMember(ref _allContractsMember, this.WrapperGroup.AllContracts, this, nameof(AllContracts)).Collection;
        public IModelCollection<IConcept> InheritedConcepts => Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, this.WrapperGroup.InheritedConcepts, this, nameof(InheritedConcepts)).Collection;
        public IModelCollection<IConcept> AutoAppointedConcepts => Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, this.WrapperGroup.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)).Collection;
        /// <summary>
        /// The parent group and parent catalog are wrapped on every read. The as casts yield null
        /// when the factory result has another type.
        /// </summary>
        public IGroup ParentGroup => Registry.Factory.Create(this.WrapperGroup.ParentGroup) as IGroup;
        public ICatalog ParentCatalog => Registry.Factory.Create(this.WrapperGroup.ParentCatalog) as ICatalog;
        /// <summary>
        /// Groups is built from FilteredGroups, not from an unfiltered child list.
        /// </summary>
        public IModelCollection<IGroup> Groups => Registry.Factory.EnsureCollectionMember(ref _groupsMember, this.WrapperGroup.FilteredGroups, this, nameof(Groups)).Collection;
        public IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds => Registry.Factory.EnsureCollectionMember(ref _linkDefinitionEndsMember, this.WrapperGroup.LinkDefinitionEnds, this, nameof(LinkDefinitionEnds)).Collection;
        /// <summary>
        /// Unlike the other collections, Properties goes through the registry and passes a
        /// delegate, so the wrapper's Properties is read only when the registry invokes it.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => this.WrapperGroup.Properties, this, nameof(Properties)).Collection;
        public IModelCollection<IPropertyOwnerScope> Scopes => Registry.Factory.EnsureCollectionMember(ref _scopesMember, this.WrapperGroup.Scopes, this, nameof(Scopes)).Collection;
        public IModelCollection<IElement> Elements => Registry.Factory.EnsureCollectionMember(ref _elementsMember, this.WrapperGroup.Elements, this, nameof(Elements)).Collection;

        /// <summary>
        /// The element factory is wrapped on each read and exposed as a role member. The as cast
        /// yields null when it is not an IElementFactory.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IElementFactory ElementFactory => Registry.Factory.Create(WrapperGroup.ElementFactory) as IElementFactory;
        /// <summary>
        /// Attribute member that reads and writes the wrapper flag directly, with no logging.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool HasElementFactory { get => WrapperGroup.HasElementFactory; set => WrapperGroup.HasElementFactory = value; }

        /// <summary>
        /// These views all return the same WrapperGroup object, typed as each wrapper interface
        /// that base classes and registries ask for.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup WrapperMultiGroup => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperGroup;
        public IDeleteable WrapperDeleteableApiObject => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupWithSecurity WrapperGroupWithSecurity => WrapperGroup;
        ///<inheritdoc cref="WrapperGroupWithSecurity"/>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentOwner WrapperDocumentOwner => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroupOwner WrapperGroupOwner => WrapperGroup;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability.IApplicableApiObject WrapperApplicableApiObject => WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperGroup;

        /// <summary>
        /// Builds a new ModelCollection on each call from the wrapper's property list for the
        /// converted options. It is not cached like Properties.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var list = WrapperGroup.GetProperties(options.FromPropertyCollectionOptions());
            var collection = new ModelCollection<IProperty>(SubscriptionsManager);
            // Each wrapper property is wrapped by the factory and cast directly, so an unexpected
            // result type throws InvalidCastException instead of giving null.
            collection.Assign(list.Select(item => (IProperty)Registry.Factory.Create(item)));
            return collection;
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null owner passes null to the wrapper's Contains, because of the null-conditional
            // access.
            return WrapperGroup.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            // Looks the value up by property definition code and wraps it. The as cast yields null
            // for a result of any other type.
            var wrapperObject = WrapperGroup.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(wrapperObject) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract passes null to the wrapper. ignoreEvents is forwarded unchanged.
            var wrapperObject = WrapperGroup.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(wrapperObject) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // Qualifier-based lookup. A null qualifier passes null to the wrapper.
            var wrapperObject = WrapperGroup.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(wrapperObject) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // The realization for the given contract is wrapped. A null contract passes null to
            // the wrapper.
            var wrapperObject = WrapperGroup.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(wrapperObject) as IContractRealization;
        }

        public bool CanRealizeContract(IContract contract)
        {
            // This check, and the two below, unwrap the contract with null-conditional access
            // before asking the wrapper group.
            return WrapperGroup.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperGroup.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperGroup.Realizes(contract?.WrapperContract);
        }

        public override bool WrapperIsAlive()
        {
            // Reports false when there is no wrapper group, instead of throwing.
            return this.WrapperGroup?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class marks its own derived data first, and then the wrapper group, if
            // present, does the same.
            base.WrapperSignAllDerived();
            this.WrapperGroup?.SignAllDerived();
        }
    }
}
