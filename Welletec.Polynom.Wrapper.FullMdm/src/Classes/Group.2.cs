/*
 * Adapts one catalog group from the properties model to the full-MDM API. The constructor stores
 * that group, subscribes to it at highest priority and sets its identifier. Nearly every member
 * then forwards to the stored group or to a Registry service, and turns results back into API
 * objects through Registry.Factory, usually with an `as` cast. Moves, copies, element inclusion
 * and removal, and document linking run inside logger callbacks, and their results are captured by
 * closure variables. Most collection properties build their wrapping member once and cache it in a
 * private field.
 */
#region Headers

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Configuration;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.Statistic;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;



using System.Collections.ObjectModel;

#endregion

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using Welletec.Polynom.Wrapper.FullMdm.Enums;
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Group : MultiGroup, IGroup
    {
        /// <summary>
        /// Cache fields for the lazily built collection properties below. Each is null until its
        /// property is first read, then keeps the same wrapping member for the life of this
        /// instance.
        /// </summary>
        private ICollectionWrappingMember<IContract> _allContractsMember;
        private ICollectionWrappingMember<IOwnedDocument> _allDocumentsMember;
        private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;
        private ICollectionWrappingMember<IDocument> _documentsMember;
        private ICollectionWrappingMember<IElement> _elementsMember;
        private ICollectionWrappingMember<IGroup> _groupsMember;
        private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;
        private ICollectionWrappingMember<ILinkDefinitionEnd> _linkDefinitionEndsMember;
        private ICollectionWrappingMember<IContract> _realizedContractsMember;
        private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

        /// <summary>
        /// The base constructor has already received the same wrapperGroup, registry, subscriptions
        /// manager and id mapper before this body runs.
        /// </summary>
        public Group(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup wrapperGroup,
            IFullMdmRegistry registry,
            Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Welletec.Polynom.Wrapper.FullMdm.Helpers.IObjectIdMapper objectIdMapper)
            : base(wrapperGroup, registry, subscriptionsManager, objectIdMapper)
        {
            Logger = Registry.EventLoggersSource.GroupLogger;
            // WrapperGroup must be assigned before the subscription and identifier steps below,
            // because both read it.
            WrapperGroup = wrapperGroup;
            // Subscribes the main property subscriber to the underlying group with the highest
            // subscription priority and the default value of SubscriptionMode.
            MainPropertySubscriber.SubscribeTo(WrapperGroup, new SubscriptionInfo(SubscriptionPriority.Highest), default(SubscriptionMode));
            ObjectType type;
            // The identifier is set only when ObjectType has a member named "Group". If the parse
            // fails, Identifier keeps whatever value the base constructor left.
            if (Enum.TryParse<ObjectType>("Group", out type)) { Identifier = new ApiObjectIdentifier(type, WrapperGroup.ObjectId); }
        }

        /// <summary>
        /// Read from the registry on every access rather than cached, so it always reflects the
        /// registry's current element logger.
        /// </summary>
        private ElementLogger ElementLogger => Registry.EventLoggersSource.ElementLogger;

        private DocumentOwnerLogger DocumentOwnerLogger => Registry.EventLoggersSource.DocumentOwnerLogger;

        #region IGroup Members

        /// <summary>
        /// Converts the underlying group's storage type to the API enum on each read. Nothing is
        /// stored here.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(this.WrapperGroup.StorageType);
        public override bool WrapperWriteAccess => this.WrapperGroup.WriteAccess;

        /// <summary>
        /// Lists property owners of type T in the scope formed by this group. The lookup is done by
        /// the registry, keyed by the underlying group.
        /// </summary>
        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperGroup);
        }


        public Protection GetProtection()
        {
            // The underlying group is viewed as a property owner, and its protection value is cast
            // straight to the API Protection enum.
            return (Protection)((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).GetProtection();
        }


        /// <summary>
        /// Same scope lookup as GetEnumerable, but it returns a model collection instead of a plain
        /// sequence.
        /// </summary>
        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperGroup);
        }


        /// <summary>
        /// Returns a delegate, not a collection. FilteredItemsOrdered is read only when the
        /// delegate is invoked, so each call sees the underlying group's items at that moment.
        /// </summary>
        public override Func<IModelCollection<IModelObject>> WrapperItems => () => ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup)this.WrapperGroup).FilteredItemsOrdered;

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Passes this API object, not the underlying group, to the registry, together with the
            // simplify flag.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }


        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // contextGroup is not used. The call gives the same result as GetProperties(options)
            // for any context group.
            return GetProperties(options);
        }

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Builds a property value holding the definition's default, which becomes the group's
            // own value below.
            var propertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // Null when the definition has no default measure unit. The cast requires the concrete
            // PropertyDefinition class, and any other IPropertyDefinition implementation makes it
            // throw InvalidCastException.
            Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            // Receives the measure unit chosen by AssignPropertyValue. The value is not used after
            // the call.
            Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit measureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(this.WrapperGroup, propertyDefinition.WrapperPropertyDefinition, propertyValueProxy, defaultMeasureUnit, out measureUnit);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Definitions are processed one at a time in enumeration order. An exception stops the
            // loop, and definitions already handled are not rolled back here.
            foreach(var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Deletion is done by the concrete PropertyDefinition, so the same cast requirement as
            // CreateOwnProperty applies.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(this.WrapperGroup);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // Double dispatch: the definition performs the assignment and receives this API group
            // as the owner.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            // The definition checks uniqueness against this group as the owner.
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroup WrapperGroup { get; }

        public bool CanAddElement(IElement element)
        {
            // A null element is passed through as null, and the answer is left to the underlying
            // group.
            return this.WrapperGroup.CanCreateMultiCatalogedElement(element?.WrapperElement);
        }

        public bool RemoveElement(IElement element)
        {
            // Unlike CanAddElement, element is dereferenced directly, so it must not be null.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement wrapperElement = element.WrapperElement;
            // Captured by the logger callback below. It stays false unless that callback runs and
            // the exclusion reports success.
            bool isRemoved = false;
            Logger.LogMultiClassificationElementRemoving(
                () => { isRemoved = this.WrapperGroup.ExcludeMultiCatalogedElement(wrapperElement, true); },
                WrapperGroup, wrapperElement);
            return isRemoved;
        }

        public bool CanMoveTo(IGroupOwner groupOwner)
        {
            // The owner is tested as a base group first, then as a catalog. For example, an owner
            // whose wrapper is a catalog fails the first test and is answered by the catalog
            // overload.
            if (groupOwner?.WrapperGroupOwner is Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup baseGroup)
                return this.WrapperGroup.CanMoveTo(baseGroup);
            if (groupOwner?.WrapperGroupOwner is Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog catalog)
                return this.WrapperGroup.CanMoveTo(catalog);
            // Reached for a null owner, or for an owner whose wrapper is neither a base group nor
            // a catalog.
            return false;
        }

        public bool MoveTo(IGroupOwner groupOwner)
        {
            // Both casts are tried. At most one of group and catalog is expected to be non-null,
            // and group takes precedence in the callback.
            var group = groupOwner?.WrapperGroupOwner as Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
            var catalog = groupOwner?.WrapperGroupOwner as Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog;
            bool result = false;
            // The old parent name comes from ParentGroup when present, otherwise from
            // ParentCatalog, so the group must have one of the two. The new name comes from the
            // target group or catalog.
            Logger.LogMoving(
                (catalogNode) => result = group != null ? catalogNode.MoveTo(group) : catalogNode.MoveTo(catalog),
                this.WrapperGroup, this.WrapperGroup.ParentGroup != null ? this.WrapperGroup.ParentGroup.Name : this.WrapperGroup.ParentCatalog.Name,
                group != null ? group.Name : catalog?.Name);
            return result;
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroup CopyTo(IGroupOwner groupOwner, string nameOfTheCopy,
            ClassificationCopyingOptions options = ClassificationCopyingOptions.None)
        {
            // Options are converted to the model enum before the logged copy runs.
            var classificationCopyingOptions = EnumConverter.FromClassificationCopyingOptions(options);
            var copy = Logger.LogCopying(
                (_) => groupOwner is ICatalog catalog
                    ? this.WrapperGroup.CopyTo(catalog.WrapperCatalog, nameOfTheCopy, classificationCopyingOptions)
                    : this.WrapperGroup.CopyTo(((IGroup)groupOwner).WrapperGroup, nameOfTheCopy, classificationCopyingOptions),
                WrapperGroup);
            // The copied model group is wrapped by the factory and cast to IGroup. A hard cast
            // throws if the factory returns another type.
            return (IGroup)this.Registry.Factory.Create(copy);
        }

        /// <summary>
        /// Recomputed on each read with full statistic options and default delete-statistic
        /// options. Every access returns a new list of wrapped statistic items.
        /// </summary>
        public IReadOnlyList<IStatisticItem> Statistic => this.WrapperGroup.GetStatistic(
                Welletec.Polynom.Wrapper.Common.Extensions.Statistic.StatisticOptions.Full,
                default(GroupDeleteStatisticOptions),
                Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator,
                Registry.PropertiesModelRegistry.CommonModelRegistry)
            .Items.Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

        public IGroup CreateGroup(string name, bool? isEntry = null, int? iconCode = null, 
            Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // A supplied id is used only when HasId accepts it. Otherwise a new comb GUID is
            // generated.
            var realId = id.HasId() ? id.Value : Welletec.Polynom.Common.Helpers.CombGuidHelper.NewGuid();
            // The new group goes under this group. The catalog overload is chosen only when
            // WrapperGroup is null.
            var wrapperGroup = this.WrapperGroup != null 
                ? Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.CreateGroup(realId, this.WrapperGroup, name)
                : Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.CreateGroup(realId, this.ParentCatalog.WrapperCatalog, name);
            // Icon code and entry flag are applied after creation, and only when the caller
            // supplies them.
            if (iconCode.HasValue) wrapperGroup.IconCode = iconCode.Value;
            if (isEntry.HasValue) wrapperGroup.IsEntry = isEntry.Value;
            return Registry.Factory.CreateGroup(wrapperGroup);
        }

        public IElement CreateElement(string name, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent, Protection protection = Protection.None)
        {
            // With an id, the element is created with that id. Otherwise the underlying group
            // assigns one. The protection enum is passed as its byte value.
            var wrapperElement = ElementLogger.LogCreating(
                () => id.HasId() ? this.WrapperGroup.CreateElement(id.Value, name, (byte)protection) : this.WrapperGroup.CreateElement(name, (byte)protection),
                WrapperGroup);
            return Registry.Factory.CreateElement(wrapperElement);
        }

        public void LinkDocument(IDocument document)
        {
            // The document performs the linking, with this group as the owner. The logger runs it
            // as a callback.
            DocumentOwnerLogger.LogDocumentLinking(() => document.WrapperDocument.LinkDocumentToOwner(this.WrapperGroup), WrapperGroup, document.WrapperDocument);
        }

        public bool UnlinkDocument(IDocument document)
        {
            bool result = false;
            // The result is captured from the callback. It stays false if the unlink is not
            // performed.
            DocumentOwnerLogger.LogDocumentUnlinking(() => result = document.WrapperDocument.UnlinkDocumentFromOwner(this.WrapperGroup), WrapperGroup, document.WrapperDocument);
            return result;
        }

        /// <summary>
        /// Null when the group has no tile image, or when the factory result is not an
        /// IImagePropertyValue.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).TileImage?.Value) as IImagePropertyValue;

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public IMultiCatalogedItem AddElement(IElement element)
        {
            // A null element is passed on as a null model element rather than rejected here.
            var wrapperElement = element?.WrapperElement;
            // The logger runs the creation of the multi-cataloged entry. Its result is wrapped and
            // returned as null if it is not an IMultiCatalogedItem.
            var result = Logger.LogMultiClassificationElementAdding(
                () => this.WrapperGroup.CreateMultiCatalogedElement(wrapperElement),
                WrapperGroup, wrapperElement);
            return Registry.Factory.Create(result) as IMultiCatalogedItem;
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public IMultiCatalogedItem AddElement(IElement element, Guid multiCatalogedItemId)
        {
            var wrapperElement = element?.WrapperElement;
            var result = Logger.LogMultiClassificationElementAdding(
                () => this.WrapperGroup.CreateMultiCatalogedElement(wrapperElement, multiCatalogedItemId),
                WrapperGroup, wrapperElement);
            return Registry.Factory.Create(result) as IMultiCatalogedItem;
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // The API contract itself, not its wrapped contract, goes to the registry's
            // property-owner behaviour along with the underlying group.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContractRealization contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperGroup, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperGroup, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperGroup, contractPropertySource);
        }

        /// <summary>
        /// Converted through EnumConverter in both directions, and stored only on the underlying
        /// group.
        /// </summary>
        public Applicability Applicability
        {
            get { return EnumConverter.ToApplicability(this.WrapperGroup.Applicability); }
            set { this.WrapperGroup.Applicability = EnumConverter.FromApplicability(value); }
        }

        /// <summary>
        /// The first read builds the wrapping member over the owner's AllDocuments and caches it.
        /// Later reads return the same member's Collection.
        /// </summary>
        public IModelCollection<IOwnedDocument> AllDocuments =>
            (_allDocumentsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IOwnedDocument, IOwnedDocument>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentOwner)this.WrapperGroup).AllDocuments, this, "AllDocuments")).Collection;

        public IModelCollection<IDocument> Documents =>
            (_documentsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument, IDocument>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentOwner)this.WrapperGroup).Documents, this, "Documents")).Collection;

        /// <summary>
        /// Contracts this group realizes directly. AllContracts below draws on the underlying
        /// AllContracts list instead.
        /// </summary>
        public IModelCollection<IContract> RealizedContracts =>
            (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).RealizedContracts, this, "RealizedContracts")).Collection;

        public IModelCollection<IContract> AllContracts =>
            (_allContractsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).AllContracts, this, "AllContracts")).Collection;

        public IModelCollection<IConcept> InheritedConcepts =>
            (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).InheritedConcepts, this, "InheritedConcepts")).Collection;

        public IModelCollection<IConcept> AutoAppointedConcepts =>
            (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).AutoAppointedConcepts, this, "AutoAppointedConcepts")).Collection;


        #endregion

        #region IMultyGroup Members



        /// <summary>
        /// Null when the group has no parent group or the factory result is not an IGroup.
        /// Top-level groups then expose their parent through ParentCatalog.
        /// </summary>
        public IGroup ParentGroup => Registry.Factory.Create(this.WrapperGroup.ParentGroup) as IGroup;

        public ICatalog ParentCatalog => Registry.Factory.Create(this.WrapperGroup.ParentCatalog) as ICatalog;

        /// <summary>
        /// Built over FilteredGroups, so it shows only the groups that survive the underlying
        /// group's filter.
        /// </summary>
        public IModelCollection<IGroup> Groups =>
            (_groupsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup, IGroup>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup)this.WrapperGroup).FilteredGroups, this, "Groups")).Collection;

        public IModelCollection<ILinkDefinitionEnd> LinkDefinitionEnds =>
            (_linkDefinitionEndsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.ILinkDefinitionEnd, ILinkDefinitionEnd>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope)this.WrapperGroup).LinkDefinitionEnds, this, "LinkDefinitionEnds")).Collection;

        /// <summary>
        /// Not cached: every read creates a new wrapping member over the underlying Properties.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.CreateCollectionWrappingMember<
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(
            WrapperGroup.Properties, this, "Properties").Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes =>
            (_scopesMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(
                ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).Scopes, this, "Scopes")).Collection;

        /// <summary>
        /// Built over the underlying Elements list and cached in _elementsMember after the first
        /// read.
        /// </summary>
        public IModelCollection<IElement> Elements =>
            (_elementsMember ??= Registry.Factory.CreateCollectionMember<
                Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IElement, IElement>(
                this.WrapperGroup.Elements, this, "Elements")).Collection;

        [MetaMemberType(MemberTypes.Role)]
        public IElementFactory ElementFactory => Registry.Factory.Create(this.WrapperGroup.ElementFactory) as IElementFactory;

        /// <summary>
        /// Read and written straight through to the underlying group. Nothing is kept here.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public bool HasElementFactory { get => this.WrapperGroup.HasElementFactory; set => this.WrapperGroup.HasElementFactory = value; }

        #endregion

        #region Wrapped Objects

        /// <summary>
        /// The properties in this region all return the same underlying group, each typed as one of
        /// the interfaces it implements.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => this.WrapperGroup;


        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupWithSecurity WrapperGroupWithSecurity => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => this.WrapperGroup;


        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope WrapperLinkScope => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentOwner WrapperDocumentOwner => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IGroupOwner WrapperGroupOwner => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => this.WrapperGroup;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Applicability.IApplicableApiObject WrapperApplicableApiObject => this.WrapperGroup;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => this.WrapperGroup;

        #endregion

        #region IScope Members

        /// <summary>
        /// Creates a new ModelCollection on every call and fills it once, so later changes to the
        /// group do not reach it. Each item is hard-cast to IProperty.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            var wrapperProperties = this.WrapperGroup.GetProperties(EnumConverter.FromPropertyCollectionOptions(options));
            var collection = new ModelCollection<IProperty>(SubscriptionsManager);
            collection.Assign(wrapperProperties.Select(item => (IProperty)Registry.Factory.Create(item)));
            return collection;
        }

        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null owner is passed as null to the scope's Contains check.
            return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope)this.WrapperGroup).Contains(propertyOwner?.WrapperPropertyOwner);
        }

        #endregion

        #region IPropertyValuesContainer Members

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            var propertyValue = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).GetPropertyValue(propDefCode);
            return Registry.Factory.Create(propertyValue) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed as null. The factory result is returned as null if it is
            // not an IProperty.
            var property = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // Same as the overload above, except the property is located by its qualifier instead
            // of a code and contract.
            var property = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)this.WrapperGroup).GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(property) as IProperty;
        }

        #endregion

        #region IContractSupportedStructureItem Members

        public IContractRealization GetContractRealization(IContract contract)
        {
            // Null when the factory result for the realization is not an IContractRealization.
            var realization = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperGroup).GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(realization) as IContractRealization;
        }

        public bool CanRealizeContract(IContract contract)
        {
            // These contract queries pass the wrapped contract, or null for a null contract, to
            // the underlying property owner.
            return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperGroup).CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperGroup).CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner)WrapperGroup).Realizes(contract?.WrapperContract);
        }

        #endregion

        #region IMultiGoup Members

        /// <summary>
        /// Both properties below return the same underlying group as WrapperGroup.
        /// </summary>
        public Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup WrapperMultiGroup => WrapperGroup;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup => WrapperGroup;

        #endregion

        #region IAlive Members

        public override bool WrapperIsAlive()
        {
            // Comparing with true makes a null underlying group count as not alive.
            return ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToDie)WrapperGroup)?.IsAlive == true;
        }

        #endregion

        #region ISignable Members

        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived items first, then the underlying group is signed. A
            // null underlying group is skipped by the null-conditional call.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperGroup)?.SignAllDerived();
        }

        #endregion
    }
}
