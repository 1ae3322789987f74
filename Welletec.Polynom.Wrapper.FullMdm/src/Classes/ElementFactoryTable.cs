/*
 * Adapts a wrapped element factory table from the properties model to the API-side
 * IElementFactoryTable. Scalar properties read and write straight through to the wrapped object,
 * and model objects it returns are turned into API objects by Registry.Factory, usually with an
 * `as` cast. Adding, removing, creating rows and deleting all run inside an event logger call that
 * takes a delegate plus the target, so the actual change happens within that logger call.
 * Collection properties build their collection member on first read, cache it in a field and then
 * return its Collection. Every Wrapper* view property returns the same wrapped instance typed as a
 * different interface.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using System.Collections.Generic;

using Welletec.Polynom.Common.Subscriptions;
using Common.Extensions.Model;
using Common.Extensions.Model.Members;
using Enums;
using Helpers;
using Interfaces;
using Registries;

using Attributes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class ElementFactoryTable : ApiObject, IElementFactoryTable
{
    /// <summary>
    /// These cache fields are null until their matching collection property is first read; the
    /// `null!` initializer only silences nullable warnings.
    /// </summary>
    private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember = null!;
    private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember = null!;
    private ICollectionWrappingMember<IConcept> _conceptsMember = null!;
    private ICollectionWrappingMember<IContractPropertySource> _coreContractPropertySourcesMember = null!;
    private ICollectionWrappingMember<IContract> _coreContractsMember = null!;
    private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember = null!;
    private ICollectionWrappingMember<IElementFactoryTableRow> _elementFactoryTableRowsMember = null!;
    private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember = null!;
    private ICollectionWrappingMember<IUser> _usersWithOwnTableSettingsMember = null!;

    public ElementFactoryTable(Properties.Extensions.Model.ElementFactories.IElementFactoryTable wrapperElementFactoryTable, IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(
        subscriptionsManager, objectIdMapper, registry)
    {
        // Assigned first because both the subscription and the identifier below read it.
        WrapperElementFactoryTable = wrapperElementFactoryTable;

        // Registers the wrapped table with the main property subscriber at
        // SubscriptionPriority.Highest.
        MainPropertySubscriber.SubscribeTo(WrapperElementFactoryTable, new SubscriptionInfo(SubscriptionPriority.Highest));

        // Identifier is set only if the enum name parses; it pairs that object type with the
        // wrapped table's ObjectId.
        if (Enum.TryParse(nameof(ObjectType.ElementFactoryTable), out ObjectType type))
            Identifier = new ApiObjectIdentifier(type, WrapperElementFactoryTable.ObjectId);
    }

    /// <summary>
    /// Resolved from the registry on every access rather than cached.
    /// </summary>
    private FullMdm.EventLog.ConceptAppointerLogger ConceptAppointerLogger =>
        Registry.EventLoggersSource.ConceptAppointerLogger;

    public override ObjectStorageType WrapperStorageType => WrapperElementFactoryTable.StorageType.ToObjectStorageType();

    public override bool WrapperWriteAccess => WrapperElementFactoryTable.WriteAccess;

    public IAppointedConcept AddAppointedConcept(IConcept concept)
    {
        // Captured by the lambda and assigned only when the logger runs the delegate; otherwise it
        // is still null when passed to CreateAppointedConcept.
        Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept? appointedConcept = null;
        ConceptAppointerLogger.LogAddAppointedConcept(() =>
        {
            // WrapperConceptAppointer is the wrapped table itself, viewed as a concept appointer.
            appointedConcept = WrapperConceptAppointer.AddConcept(concept.WrapperConcept);
        }, WrapperConceptAppointer, concept.WrapperConcept);
        return Registry.Factory.CreateAppointedConcept(appointedConcept);
    }
    /// <summary>
    /// Returns whatever bool the logger hands back from the wrapped RemoveConcept call.
    /// </summary>
    public bool RemoveAppointedConcept(IConcept concept) => ConceptAppointerLogger.LogRemoveAppointedConcept(
        () => WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);
    /// <summary>
    /// Logged through the same LogRemoveAppointedConcept path as RemoveAppointedConcept; only the
    /// wrapped removal call differs.
    /// </summary>
    public bool RemoveConceptAndItsOwnRealizations(IConcept concept) => ConceptAppointerLogger.LogRemoveAppointedConcept(
        () => WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept), WrapperConceptAppointer, concept.WrapperConcept);

    public IUserTableSettings GetTableSettingsForUser(IUser user)
    {
        // Uses GetRoleUser, whose result is typed nullable, while CreateTableSettingsForUser calls
        // EnsureRoleUser instead.
        Properties.Extensions.Model.Ownership.Table.IUserTableSettings? roleUser = WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
        return Registry.Factory.CreateUserTableSettings(roleUser);
    }
    public IUserTableSettings CreateTableSettingsForUser(IUser user)
    {
        var roleUser = WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
        return Registry.Factory.CreateUserTableSettings(roleUser);

    }

    /// <summary>
    /// The result is nullable because the `as` cast yields null when the factory's object is not an
    /// IElementFactoryTableRow.
    /// </summary>
    public IElementFactoryTableRow? CreateElementFactoryTableRow()
    {
        var newRow = Registry.EventLoggersSource.ElementFactoryTableRowLogger.LogCreating(
            () => WrapperElementFactoryTable.CreateElementFactoryTableRow(), WrapperElementFactoryTable);
        return Registry.Factory.Create(newRow) as IElementFactoryTableRow;
    }

    /// <summary>
    /// Passes the WrapperItems delegate, so the rows are read when the operation invokes it, not at
    /// this call.
    /// </summary>
    public IAsyncOperation<ITable> CreateTableAsync() => Registry.AsyncOperationRegistry.CreateTableAsyncOperation(
        WrapperConceptAppointer, WrapperItems);

    /// <summary>
    /// Uses the wrapped table as the scope; ToCollection below does the same.
    /// </summary>
    public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner => Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperElementFactoryTable);

    public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner => Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperElementFactoryTable);


    /// <summary>
    /// Unlike GetEnumerable, this passes the API object `this`, not the wrapped table, to the
    /// registry.
    /// </summary>
    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false)
        where T : class, IPropertyOwner =>
        Registry.GetPropertyOwnerScopeItems<T>(this, simplify);

    /// <summary>
    /// The wrapped Delete runs inside the logger call, like the other mutating operations.
    /// </summary>
    public void Delete() => Registry.EventLoggersSource.ElementFactoryTableLogger.LogDeleting(() =>
        WrapperElementFactoryTable.Delete(), WrapperElementFactoryTable);


    /// <summary>
    /// Null if the factory's object for the wrapped ElementFactory is not an IElementFactory.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    public IElementFactory ElementFactory => Registry.Factory.Create(WrapperElementFactoryTable.ElementFactory) as IElementFactory;

    /// <summary>
    /// First read creates the member from the wrapped collection, this owner and the property name,
    /// then stores it; later reads reuse the stored member.
    /// </summary>
    public IModelCollection<IElementFactoryTableRow> ElementFactoryTableRows =>
        (_elementFactoryTableRowsMember ??
         (_elementFactoryTableRowsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow,
                 IElementFactoryTableRow>(WrapperElementFactoryTable.ElementFactoryTableRows, this, nameof(ElementFactoryTableRows)))).Collection;

    public IModelCollection<IContractPropertySource> CoreContractPropertySources =>
        (_coreContractPropertySourcesMember ??
         (_coreContractPropertySourcesMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Contracts.IContractPropertySource,
                 IContractPropertySource>(WrapperElementFactoryTable.CoreContractPropertySources, this, nameof(CoreContractPropertySources)))).Collection;

    public IModelCollection<IContract> CoreContracts =>
        (_coreContractsMember ??
         (_coreContractsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Contracts.IContract, IContract>(WrapperElementFactoryTable.CoreContracts, this,
                 nameof(CoreContracts)))).Collection;

    public IModelCollection<IAppointedConcept> AppointedConcepts =>
        (_appointedConceptsMember ??
         (_appointedConceptsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept, IAppointedConcept>(
                 WrapperElementFactoryTable.AppointedConcepts, this, nameof(AppointedConcepts)))).Collection;

    /// <summary>
    /// AppointedConcepts, AllAppointedConcepts and EffectiveAppointedConcepts share an element type
    /// but each wraps a different wrapped collection and keeps its own cache field.
    /// </summary>
    public IModelCollection<IAppointedConcept> AllAppointedConcepts =>
        (_allAppointedConceptsMember ??
         (_allAppointedConceptsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept,
                 IAppointedConcept>(WrapperElementFactoryTable.AllAppointedConcepts, this, nameof(AllAppointedConcepts)))).Collection;

    public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts =>
        (_effectiveAppointedConceptsMember ??
         (_effectiveAppointedConceptsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept,
                 IAppointedConcept>(WrapperElementFactoryTable.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)))).Collection;

    public IModelCollection<IConcept> Concepts =>
        (_conceptsMember ??
         (_conceptsMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.IConcept, IConcept>(
                 WrapperElementFactoryTable.Concepts, this, nameof(Concepts)))).Collection;

    /// <summary>
    /// Built anew on each read; single objects are not cached the way collection members are.
    /// </summary>
    public IConceptAppointer SuperAppointer => Registry.Factory.Create(WrapperElementFactoryTable.SuperAppointer) as IConceptAppointer;

    public IModelCollection<IConceptAppointer> SubAppointers =>
        (_subAppointersMember ??
         (_subAppointersMember =
             Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer,
                 IConceptAppointer>(WrapperElementFactoryTable.SubAppointers, this, nameof(SubAppointers)))).Collection;

    /// <summary>
    /// No local state: reads and writes go straight to the wrapped table, as for Name and Prefix
    /// below.
    /// </summary>
    public bool IsReverseOrder
    {
        get => WrapperElementFactoryTable.IsReverseOrder;

        set => WrapperElementFactoryTable.IsReverseOrder = value;
    }

    public string Name
    {
        get => WrapperElementFactoryTable.Name;

        set => WrapperElementFactoryTable.Name = value;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string Prefix
    {
        get => WrapperElementFactoryTable.Prefix;

        set => WrapperElementFactoryTable.Prefix = value;
    }

    public string AbsoluteCode => WrapperElementFactoryTable.AbsoluteCode;

    public Guid Id => WrapperElementFactoryTable.Id;

    /// <summary>
    /// Null if the created object is not an IHierarchicalTableSettings.
    /// </summary>
    public IHierarchicalTableSettings TableSettings => Registry.Factory.Create(WrapperElementFactoryTable.TableSettings) as IHierarchicalTableSettings;

    public bool TableSettingsAreOverriddenForCurrentUser
    {
        get => WrapperElementFactoryTable.TableSettingsAreOverriddenForCurrentUser;

        set => WrapperElementFactoryTable.TableSettingsAreOverriddenForCurrentUser = value;
    }

    /// <summary>
    /// Null if the created object is not an IUserTableSettings.
    /// </summary>
    public IUserTableSettings TableSettingsForCurrentUser => Registry.Factory.Create(WrapperElementFactoryTable.TableSettingsForCurrentUser) as IUserTableSettings;

    public IModelCollection<IUser> UsersWithOwnTableSettings =>
        (_usersWithOwnTableSettingsMember ??
         (_usersWithOwnTableSettingsMember =
             Registry.Factory.CreateCollectionMember<Security.Extensions.Model.IUser, IUser>(
                 WrapperElementFactoryTable.UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings)))).Collection;

    /// <summary>
    /// The single wrapped object, set only in the constructor; every Wrapper* view below returns
    /// this same instance.
    /// </summary>
    public Properties.Extensions.Model.ElementFactories.IElementFactoryTable WrapperElementFactoryTable { get; }
    /// <summary>
    /// Used by the appointed-concept methods and by CreateTableAsync.
    /// </summary>
    public Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperElementFactoryTable;
    public IDeleteable WrapperDeleteableApiObject => WrapperElementFactoryTable;
    public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperElementFactoryTable;
    public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperElementFactoryTable;
    public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactoryTable;
    public Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperElementFactoryTable;
    /// <summary>
    /// Used by GetTableSettingsForUser and CreateTableSettingsForUser.
    /// </summary>
    public Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperElementFactoryTable;

    /// <summary>
    /// A null propertyOwner is not rejected here; null is passed on to the wrapped Contains.
    /// </summary>
    public bool Contains(IPropertyOwner propertyOwner) => WrapperElementFactoryTable.Contains(propertyOwner?.WrapperPropertyOwner);

    public IAppointedConcept GetAppointedConcept(IConcept concept)
    {
        // A null concept passes null to the wrapped lookup, and the `as` cast yields null if the
        // result is not an IAppointedConcept.
        var apConcept = WrapperElementFactoryTable.GetAppointedConcept(concept?.WrapperConcept);
        return Registry.Factory.Create(apConcept) as IAppointedConcept;
    }
    public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept? appointedConcept)
    {
        // A null appointedConcept passes null to the wrapped lookup.
        var overlappedAppointedConcept = WrapperElementFactoryTable.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
        return Registry.Factory.Create(overlappedAppointedConcept) as IOverlappedAppointedConcept;
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void AddCoreContractPropertySource(IContractPropertySource? cps)
    {
        // A null cps passes null to the wrapped call; RemoveCoreContractPropertySource below does
        // the same.
        WrapperElementFactoryTable.AddCoreContractPropertySource(cps?.WrapperContractPropertySource);
    }

    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void RemoveCoreContractPropertySource(IContractPropertySource? cps)
    {
        WrapperElementFactoryTable.RemoveCoreContractPropertySource(cps?.WrapperContractPropertySource);
    }

    /// <summary>
    /// Each call of the delegate reads the wrapped ElementFactoryTableRows again, so callers get
    /// the current collection rather than a snapshot taken here.
    /// </summary>
    public Func<IModelCollection<IModelObject>> WrapperItems => () => WrapperElementFactoryTable.ElementFactoryTableRows;

    /// <summary>
    /// Reports not alive when the wrapped table is null.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperElementFactoryTable?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // Base signing runs first, then the wrapped table's own SignAllDerived, which is skipped
        // if the wrapped table is null.
        base.WrapperSignAllDerived();
        WrapperElementFactoryTable?.SignAllDerived();
    }
}
