/*
 * Adapts one wrapped document group from the properties model to the FullMdm document-group API.
 * Calls go to the wrapped object, and the results come back as API objects through
 * Registry.Factory. The constructor picks the logger, subscribes to the wrapped group's properties
 * and builds the identifier, and later calls rely on all of that. Create, copy, move, add and
 * remove calls are handed to a logger method as delegates, so the logger decides when the wrapped
 * operation runs. The two child collections are built lazily and cached in fields, and the many
 * Wrapper* properties expose the same wrapped object under different interface types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using StatisticOptions = Welletec.Polynom.Wrapper.Common.Extensions.Statistic.StatisticOptions;
using AbleToHaveChangeableNameModel = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using AbleToHaveDescriptionModel = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using AbleToHaveNameModel = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using BOSimpleProviderModel = Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using CatalogModel = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using DeleteableModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class DocumentGroup : MultiGroup, IDocumentGroup
{
    /// <summary>
    /// Built on the first read of DocumentGroups and then reused, so each instance creates its
    /// collection wrapper only once.
    /// </summary>
    private ICollectionWrappingMember<IDocumentGroup>? _documentGroupsMember;
    /// <summary>
    /// Cached in the same way by Documents: it is created on first access and returned on every
    /// later read.
    /// </summary>
    private ICollectionWrappingMember<IDocument>? _documentsMember;

    public DocumentGroup(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup wrapperDocumentGroup, IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
        base(wrapperDocumentGroup, registry, subscriptionsManager, objectIdMapper)
    {
        // The base constructor has already run at this point. Logger is set here because the copy,
        // move, create and add/remove methods below all go through it.
        Logger = Registry.EventLoggersSource.DocumentGroupLogger;

        WrapperDocumentGroup = wrapperDocumentGroup;
        // Subscribes the main property subscriber to the wrapped group at default-properties
        // priority, so changes to its properties reach this wrapper.
        MainPropertySubscriber.SubscribeTo(WrapperDocumentGroup, new SubscriptionInfo(SubscriptionPriority.DefaultProperties));
        // Identifier is assigned only if the literal parses as an ObjectType member; otherwise it
        // keeps whatever value it had after the base constructor.
        if (Enum.TryParse("DocumentGroup", out ObjectType objectType))
        {
            Identifier = new ApiObjectIdentifier(objectType, WrapperDocumentGroup.ObjectId);
        }
    }

    /// <summary>
    /// Converts the wrapped group's own storage-type enum to the API's ObjectStorageType.
    /// </summary>
    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperDocumentGroup.StorageType);

    public override bool WrapperWriteAccess => WrapperDocumentGroup.WriteAccess;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup WrapperDocumentGroup { get; }

    /// <summary>
    /// Returns a delegate rather than a collection, so each call reads the wrapped group's current
    /// filtered, ordered items instead of a snapshot.
    /// </summary>
    public override Func<IModelCollection<IModelObject>> WrapperItems
        => () => WrapperDocumentGroup.FilteredItemsOrdered;

    public bool CanAddDocument(IDocument document)
    {
        // A null document passes null to the wrapped check, and the wrapped group decides the
        // answer in that case.
        return WrapperDocumentGroup.CanCreateMultiCatalogedElement(document?.WrapperDocument);
    }

    public bool RemoveDocument(IDocument document)
    {
        // Unlike CanAddDocument, the document is dereferenced without a null check, so a null
        // argument throws NullReferenceException here.
        var wrapperDocument = document.WrapperDocument;
        // Stays false unless the logger invokes the delegate, which stores the exclude outcome.
        // The return value is therefore whatever that outcome was, and false if the delegate never
        // ran.
        var result = false;
        Logger.LogMultiClassificationElementRemoving(() => result = WrapperDocumentGroup.ExcludeMultiCatalogedElement(wrapperDocument), WrapperDocumentGroup, wrapperDocument);
        return result;
    }

    public IDocumentGroup CopyTo(IDocumentGroupOwner? groupOwner, string? nameOfTheCopy,
        ClassificationCopyingOptions options = ClassificationCopyingOptions.None)
    {
        // Converts the API options to the wrapped layer's enum before copying.
        var coreOptions = EnumConverter.FromClassificationCopyingOptions(options);
        // The copy target depends on the owner's type: a catalog or a group copies into its
        // wrapped counterpart. Any other owner, including null, gives a null copy, which is then
        // passed to the factory.
        var copy = Logger.LogCopying(_ => groupOwner switch
            {
                IDocumentCatalog catalog => WrapperDocumentGroup.CopyTo(catalog.WrapperDocumentCatalog, nameOfTheCopy, coreOptions, null),
                IDocumentGroup group => WrapperDocumentGroup.CopyTo(group.WrapperDocumentGroup, nameOfTheCopy, coreOptions, null),
                _ => null
            },
            WrapperDocumentGroup);

        // This is a direct cast, so a factory result that is not an IDocumentGroup throws
        // InvalidCastException instead of producing null.
        return (IDocumentGroup)Registry.Factory.Create(copy);
    }

    public bool CanMoveTo(IDocumentGroupOwner groupOwner)
    {
        // The "as" cast turns a catalog owner, or a null owner, into null, and the wrapped group
        // decides what CanMoveTo returns for it.
        return WrapperDocumentGroup.CanMoveTo(groupOwner?.WrapperBaseGroupOwner as CatalogModel.IBaseGroup);
    }

    public void MoveTo(IDocumentGroupOwner? groupOwner)
    {
        // If the owner wraps a group, the wrapped group is moved under it. The log records the old
        // parent as the parent group's name if there is one, otherwise the parent catalog's name.
        if (groupOwner?.WrapperBaseGroupOwner is CatalogModel.IBaseGroup documentGroup)
        {
            Logger.LogMoving(catalogNode => catalogNode.MoveTo(documentGroup),
                WrapperDocumentGroup, WrapperDocumentGroup.BaseParentGroup != null
                    ? WrapperDocumentGroup.BaseParentGroup.Name
                    : WrapperDocumentGroup.ParentCatalog.Name, documentGroup.Name);
        }

        // If the owner wraps a catalog, MoveTo is called with null, meaning no parent group,
        // rather than with the catalog itself. The two checks are separate ifs, so an owner that
        // matches neither, or a null owner, moves nothing.
        if (groupOwner?.WrapperBaseGroupOwner is CatalogModel.IBaseCatalog documentCatalog)
        {
            Logger.LogMoving(catalogNode => catalogNode.MoveTo(null),
                WrapperDocumentGroup, WrapperDocumentGroup.BaseParentGroup != null
                    ? WrapperDocumentGroup.BaseParentGroup.Name
                    : WrapperDocumentGroup.ParentCatalog.Name, documentCatalog.Name);
        }
    }

    /// <summary>
    /// Recomputed on every read: compact delete statistics are gathered for the wrapped group, and
    /// each item is mapped through the factory into a new list.
    /// </summary>
    public IReadOnlyList<IStatisticItem> Statistic
        => Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.Statistic.DocumentGroupDeleteStatisticExtensions.GetStatistic(
                WrapperDocumentGroup, StatisticOptions.Compact, DocumentGroupDeleteStatisticOptions.Default,
                Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator,
                Registry.PropertiesModelRegistry.CommonModelRegistry).Items
            .Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

    public IDocument CreateDocument(string name, string? description = null, string? designation = null,
        DateTime? creationDate = null,
        Guid? id = null,
        ObjectStorageType storageType = ObjectStorageType.Persistent,
        Protection protection = Protection.None)
    {
        // HasId selects the create-with-id overload. Protection is cast to byte because the
        // wrapped API takes the raw value.
        var document = Registry.EventLoggersSource.DocumentLogger.LogCreating(() => id.HasId()
                ? WrapperDocumentGroup.CreateDocument(id.Value, name, (byte)protection)
                : WrapperDocumentGroup.CreateDocument(name, (byte)protection),
            WrapperDocumentGroup);
        // The API document is built first so that the optional fields below can be set through its
        // setters.
        var documentObject = Registry.Factory.CreateDocument(document);

        // Only null skips an assignment. For example, description "" is still written, while
        // description null leaves the document's default in place.
        if (description != null)
        {
            documentObject.Description = description;
        }

        if (designation != null)
        {
            documentObject.Designation = designation;
        }

        // The creation date is overwritten only when a value is supplied.
        if (creationDate.HasValue)
        {
            documentObject.CreationDate = creationDate.Value;
        }

        return documentObject;
    }

    public IDocumentGroup CreateDocumentGroup(string name,
        bool? isEntry = null,
        int? iconCode = null,
        Guid? id = null,
        ObjectStorageType storageType = ObjectStorageType.Persistent)
    {
        // The creation is logged against the group's DerivedReference, unlike CreateDocument,
        // which logs against the group itself.
        var created = Logger.LogCreating(() => id.HasId()
            ? WrapperDocumentGroup.CreateDocumentCatalogNode(id.Value, name)
            : WrapperDocumentGroup.CreateDocumentCatalogNode(name), WrapperDocumentGroup.DerivedReference);
        // IsEntry and IconCode are applied to the wrapped node after creation, and only when
        // supplied.
        if (isEntry != null)
        {
            created.IsEntry = isEntry.Value;
        }

        if (iconCode != null)
        {
            created.IconCode = iconCode.Value;
        }

        return Registry.Factory.CreateDocumentGroup(created);
    }

    public IEnumerable<T> GetEnumerable<T>()
        where T : class, IPropertyOwner
    {
        // Hands the wrapped group to the scope registry, which enumerates the property owners of
        // type T.
        return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperDocumentGroup);
    }

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
        where T : class, IPropertyOwner
    {
        // Passes this API object, not the wrapped group as GetEnumerable and ToCollection do.
        return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public IMultiCatalogedItem? AddDocument(IDocument? document)
    {
        // A null document gives a null wrapped document, and that null is still passed to
        // CreateMultiCatalogedElement.
        var wrapperDocument = document?.WrapperDocument;
        var multiCatalogedItem = Logger.LogMultiClassificationElementAdding(() => WrapperDocumentGroup.CreateMultiCatalogedElement(wrapperDocument), WrapperDocumentGroup, wrapperDocument);
        // The "as" cast returns null when the factory result is not an IMultiCatalogedItem.
        return Registry.Factory.Create(multiCatalogedItem) as IMultiCatalogedItem;
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public IMultiCatalogedItem? AddDocument(IDocument? document, Guid multiCatalogedItemId)
    {
        var wrapperDocument = document?.WrapperDocument;
        // Works the same as the overload above, except the new multi-cataloged element gets the
        // caller-supplied id.
        var multiCatalogedItem = Logger.LogMultiClassificationElementAdding(() => WrapperDocumentGroup.CreateMultiCatalogedElement(wrapperDocument, multiCatalogedItemId), WrapperDocumentGroup, wrapperDocument);
        return Registry.Factory.Create(multiCatalogedItem) as IMultiCatalogedItem;
    }

    /// <summary>
    /// This is null when the wrapped parent is not something the factory turns into a document
    /// group.
    /// </summary>
    public IDocumentGroup? ParentGroup => Registry.Factory.Create(WrapperDocumentGroup.ParentGroup) as IDocumentGroup;

    public IDocumentCatalog? ParentCatalog => Registry.Factory.Create(WrapperDocumentGroup.ParentCatalog) as IDocumentCatalog;

    /// <summary>
    /// The ??= builds the collection member once and reuses it on every later read.
    /// </summary>
    public IModelCollection<IDocumentGroup> DocumentGroups
        => (_documentGroupsMember ??= Registry.Factory
            .CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroup, IDocumentGroup>(
                WrapperDocumentGroup.DocumentGroups, this)).Collection;

    public IModelCollection<IDocument> Documents
        => (_documentsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocument, IDocument>(
            WrapperDocumentGroup.Documents, this)).Collection;

    /// <summary>
    /// This and the Wrapper* properties that follow all return the same wrapped object, typed as
    /// each interface the API layer expects.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup WrapperMultiGroup
        => WrapperDocumentGroup;

    public CatalogModel.IBaseGroup WrapperBaseGroup => WrapperDocumentGroup;

    public BOSimpleProviderModel.ILocateableApiObject WrapperLocateableApiObject => WrapperDocumentGroup;

    public AbleToHaveChangeableNameModel.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        => WrapperDocumentGroup;

    public AbleToHaveNameModel.IAbleToHaveName WrapperAbleToHaveName => WrapperDocumentGroup;

    public AbleToHaveDescriptionModel.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReferenceEntry WrapperReferenceEntry => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperDocumentGroup;

    public DeleteableModel.IDeleteable WrapperDeleteableApiObject => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupWithSecurity WrapperGroupWithSecurity => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureItemWithSecurity WrapperStructureItemWithSecurity => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer WrapperFormulaAppointer => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon WrapperAbleToHaveIcon => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentGroupOwner WrapperDocumentGroupOwner => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperDocumentGroup;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IStructureItem WrapperStructureItem => WrapperDocumentGroup;

    public bool Contains(IPropertyOwner propertyOwner)
    {
        // A null property owner passes null to the wrapped Contains.
        return WrapperDocumentGroup.Contains(propertyOwner?.WrapperPropertyOwner);
    }

    public IModelCollection<T> ToCollection<T>()
        where T : class, IPropertyOwner
    {
        return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(this.WrapperDocumentGroup);
    }
        
    public override bool WrapperIsAlive()
    {
        // Returns false both when the wrapped group is null and when it reports that it is not
        // alive.
        return WrapperDocumentGroup?.IsAlive ?? false;
    }

    public override void WrapperSignAllDerived()
    {
        // The base class signs its derived objects first, and then the wrapped group signs its
        // own. If the wrapped group is null, only the base step runs.
        base.WrapperSignAllDerived();
        WrapperDocumentGroup?.SignAllDerived();
    }
}
