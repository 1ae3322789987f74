/*
 * Exposes a lower-level element factory table object, received in the constructor, through the API
 * interface IElementFactoryTable. Most members forward straight to that object, and object results
 * pass through Registry.Factory to become API objects. Collection properties hand a SoftReference
 * field by ref to Registry.Factory.EnsureCollectionMember. Adding and removing appointed concepts,
 * creating rows and deleting run the real call as a delegate inside a logger taken from
 * Registry.EventLoggersSource. The constructor subscribes to the wrapped object and builds the
 * Identifier, and several Wrapper* properties return that same object typed as different
 * interfaces.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;


// This code is generated automatically.

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal partial class ElementFactoryTable : ApiObject, IElementFactoryTable
    {
        /// <summary>
        /// One field per collection property below: each is passed by ref to EnsureCollectionMember
        /// only in its matching getter, and no other member of this class reads or writes it.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _allAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _appointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _conceptsMember;
        private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _coreContractPropertySourcesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _coreContractsMember;
        private SoftReference<ICollectionWrappingMember<IAppointedConcept>> _effectiveAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IElementFactoryTableRow>> _elementFactoryTableRowsMember;
        private SoftReference<ICollectionWrappingMember<IConceptAppointer>> _subAppointersMember;
        private SoftReference<ICollectionWrappingMember<IUser>> _usersWithOwnTableSettingsMember;

        #region ctors

        /// <summary>
        /// The wrapped table must be assigned before SubscribeTo, because SubscribeTo is given the
        /// property value and would otherwise receive null.
        /// </summary>
        public ElementFactoryTable(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTable wrapperElementFactoryTable,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            :
            base(subscriptionsManager, objectIdMapper, registry)
            
        {
            WrapperElementFactoryTable = wrapperElementFactoryTable;
            // Subscribes MainPropertySubscriber to the wrapped table with Normal priority in Hard
            // mode.
            SubscribeTo(MainPropertySubscriber, WrapperElementFactoryTable, new SubscriptionInfo(SubscriptionPriority.Normal), SubscriptionMode.Hard);
            Enums.ObjectType tmpObjectType;
            // Identifier is set only when the literal parses into an Enums.ObjectType member; if
            // it does not parse, Identifier keeps whatever the base constructor left there.
            if (Enum.TryParse("ElementFactoryTable", out tmpObjectType))
                Identifier = new ApiObjectIdentifier(tmpObjectType, WrapperElementFactoryTable.ObjectId);
        }

        #endregion

        /// <summary>
        /// Read from the registry on every access rather than stored, so the logger in use follows
        /// Registry.EventLoggersSource.
        /// </summary>
        ConceptAppointerLogger ConceptAppointerLogger { get { return Registry.EventLoggersSource.ConceptAppointerLogger; } }

        public override Enums.ObjectStorageType WrapperStorageType
        {
            get
            {
                // The wrapped table's storage type is mapped into the API enum by EnumConverter on
                // each read.
                return EnumConverter.ToObjectStorageType(WrapperElementFactoryTable.StorageType);
            }
        }

        public override bool WrapperWriteAccess
        {
            get
            {
                return WrapperElementFactoryTable.WriteAccess;
            }
        }

        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            // Starts null and is assigned only inside the delegate, so it holds the new appointed
            // concept only after LogAddAppointedConcept has run that delegate.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept tmpIAppointedConcept = null;
            // The third argument concept.WrapperConcept is evaluated before the logger is called,
            // so a null concept throws NullReferenceException before anything is logged or added.
            ConceptAppointerLogger.LogAddAppointedConcept(() => { tmpIAppointedConcept = WrapperConceptAppointer.AddConcept(concept.WrapperConcept); }, WrapperConceptAppointer, concept.WrapperConcept);
            return Registry.Factory.CreateAppointedConcept(tmpIAppointedConcept);
        }

        public bool RemoveAppointedConcept(IConcept concept)
        {
            // The bool from RemoveConcept is passed back out through the logger's return value; a
            // null concept throws in the same way as in AddAppointedConcept.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => { return WrapperConceptAppointer.RemoveConcept(concept.WrapperConcept); }, WrapperConceptAppointer, concept.WrapperConcept);
        }
        
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
        {
            // Uses the same LogRemoveAppointedConcept as plain removal, so both removals produce
            // the same kind of log entry and differ only in the wrapped call.
            return ConceptAppointerLogger.LogRemoveAppointedConcept(() => { return WrapperConceptAppointer.RemoveConceptAndItsOwnRealizations(concept.WrapperConcept); }, WrapperConceptAppointer, concept.WrapperConcept);
        }


        public IUserTableSettings GetTableSettingsForUser(IUser user)
        {
            // Differs from CreateTableSettingsForUser only in calling GetRoleUser rather than
            // EnsureRoleUser; both results are wrapped by CreateUserTableSettings.
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings tmpIUserTableSettings = WrapperStructureItemWithTableSettings.GetRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(tmpIUserTableSettings);
        }
        
        public IUserTableSettings CreateTableSettingsForUser(IUser user)
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings tmpIUserTableSettings = WrapperStructureItemWithTableSettings.EnsureRoleUser(user.WrapperUser);
            return Registry.Factory.CreateUserTableSettings(tmpIUserTableSettings);
        }


        public IElementFactoryTableRow CreateElementFactoryTableRow()
        {
            // Row creation runs inside the row logger's LogCreating, which returns the created
            // wrapped row.
            var tmpResult = Registry.EventLoggersSource.ElementFactoryTableRowLogger.LogCreating(() => { return WrapperElementFactoryTable.CreateElementFactoryTableRow(); }, WrapperElementFactoryTable);
            // The generic Create result is cast with as, so an object that is not an
            // IElementFactoryTableRow comes back as null.
            return Registry.Factory.Create(tmpResult) as IElementFactoryTableRow;
        }

        public IAsyncOperation<ITable> CreateTableAsync()
        {
            // Passes the WrapperItems delegate rather than the current rows, so the rows are read
            // whenever the operation invokes it.
            return Registry.AsyncOperationRegistry.CreateTableAsyncOperation(WrapperConceptAppointer, WrapperItems);
        }


        public IEnumerable<T> GetEnumerable<T>() where T : class, IPropertyOwner
        {
            // The scope registry is keyed by the wrapped table, matching ToCollection below.
            return Registry.PropertyOwnerScopeRegistry.GetEnumerable<T>(WrapperElementFactoryTable);
        }

        public IModelCollection<T> ToCollection<T>() where T : class, IPropertyOwner
        {
            return Registry.PropertyOwnerScopeRegistry.ToCollection<T>(WrapperElementFactoryTable);
        }

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool simplify = false) where T : class, IPropertyOwner
        {
            // Unlike GetEnumerable and ToCollection, this passes the API object itself, not the
            // wrapped table.
            return Registry.GetPropertyOwnerScopeItems<T>(this, simplify);
        }

        public void Delete()
        {
            // Deletion of the wrapped table runs as a delegate inside the table logger's
            // LogDeleting.
            Registry.EventLoggersSource.ElementFactoryTableLogger.LogDeleting(() => { WrapperElementFactoryTable.Delete(); }, WrapperElementFactoryTable);
        }

        [MetaMemberType(MemberTypes.Role)]
        public IElementFactory ElementFactory { get { return Registry.Factory.Create(WrapperElementFactoryTable.ElementFactory) as IElementFactory; } }

        /// <summary>
        /// Each collection getter passes the field by ref, the wrapped collection, this object and
        /// the property name from nameof, then returns the member's Collection.
        /// </summary>
        public IModelCollection<IElementFactoryTableRow> ElementFactoryTableRows { get { return Registry.Factory.EnsureCollectionMember(ref _elementFactoryTableRowsMember, WrapperElementFactoryTable.ElementFactoryTableRows, this, nameof(ElementFactoryTableRows)).Collection; } }
        public IModelCollection<IContractPropertySource> CoreContractPropertySources { get { return Registry.Factory.EnsureCollectionMember(ref _coreContractPropertySourcesMember, WrapperElementFactoryTable.CoreContractPropertySources, this, nameof(CoreContractPropertySources)).Collection; } }
        public IModelCollection<IContract> CoreContracts { get { return Registry.Factory.EnsureCollectionMember(ref _coreContractsMember, WrapperElementFactoryTable.CoreContracts, this, nameof(CoreContracts)).Collection; } }
        public IModelCollection<IAppointedConcept> AppointedConcepts { get { return Registry.Factory.EnsureCollectionMember(ref _appointedConceptsMember, WrapperElementFactoryTable.AppointedConcepts, this, nameof(AppointedConcepts)).Collection; } }
        public IModelCollection<IAppointedConcept> AllAppointedConcepts { get { return Registry.Factory.EnsureCollectionMember(ref _allAppointedConceptsMember, WrapperElementFactoryTable.AllAppointedConcepts, this, nameof(AllAppointedConcepts)).Collection; } }
        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get { return Registry.Factory.EnsureCollectionMember(ref _effectiveAppointedConceptsMember, WrapperElementFactoryTable.EffectiveAppointedConcepts, this, nameof(EffectiveAppointedConcepts)).Collection; } }
        public IModelCollection<IConcept> Concepts { get { return Registry.Factory.EnsureCollectionMember(ref _conceptsMember, WrapperElementFactoryTable.Concepts, this, nameof(Concepts)).Collection; } }
        /// <summary>
        /// A single object, not a collection, so it goes through Create on each read like
        /// ElementFactory.
        /// </summary>
        public IConceptAppointer SuperAppointer { get { return Registry.Factory.Create(WrapperElementFactoryTable.SuperAppointer) as IConceptAppointer; } }
        public IModelCollection<IConceptAppointer> SubAppointers { get { return Registry.Factory.EnsureCollectionMember(ref _subAppointersMember, WrapperElementFactoryTable.SubAppointers, this, nameof(SubAppointers)).Collection; } }
        /// <summary>
        /// Plain pass-through properties: setters write straight into the wrapped table with no
        /// logging.
        /// </summary>
        public bool IsReverseOrder { get { return WrapperElementFactoryTable.IsReverseOrder; } set { WrapperElementFactoryTable.IsReverseOrder = value; } }
        public string Name { get { return WrapperElementFactoryTable.Name; } set { WrapperElementFactoryTable.Name = value; } }
        [MetaMemberType(MemberTypes.Attribute)]
        public string Prefix { get { return WrapperElementFactoryTable.Prefix; } set { WrapperElementFactoryTable.Prefix = value; } }
        public string AbsoluteCode { get { return WrapperElementFactoryTable.AbsoluteCode; } }
        public System.Guid Id { get { return WrapperElementFactoryTable.Id; } }
        public IHierarchicalTableSettings TableSettings { get { return Registry.Factory.Create(WrapperElementFactoryTable.TableSettings) as IHierarchicalTableSettings; } }
        public bool TableSettingsAreOverriddenForCurrentUser { get { return WrapperElementFactoryTable.TableSettingsAreOverriddenForCurrentUser; } set { WrapperElementFactoryTable.TableSettingsAreOverriddenForCurrentUser = value; } }
        public IUserTableSettings TableSettingsForCurrentUser { get { return Registry.Factory.Create(WrapperElementFactoryTable.TableSettingsForCurrentUser) as IUserTableSettings; } }
        public IModelCollection<IUser> UsersWithOwnTableSettings { get { return Registry.Factory.EnsureCollectionMember(ref _usersWithOwnTableSettingsMember, WrapperElementFactoryTable.UsersWithOwnTableSettings, this, nameof(UsersWithOwnTableSettings)).Collection; } }

        /// <summary>
        /// Get-only and assigned once in the constructor.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTable WrapperElementFactoryTable { get; }

        /// <summary>
        /// All these Wrapper* views return the same wrapped instance, so a call through any of them
        /// acts on one object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer WrapperConceptAppointer => WrapperElementFactoryTable;
        public IDeleteable WrapperDeleteableApiObject => WrapperElementFactoryTable;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperElementFactoryTable;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperElementFactoryTable;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactoryTable;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScope WrapperPropertyOwnerScope => WrapperElementFactoryTable;
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IStructureItemWithTableSettings WrapperStructureItemWithTableSettings => WrapperElementFactoryTable;
        public bool Contains(IPropertyOwner propertyOwner)
        {
            // A null propertyOwner is not rejected here; null is passed on to the wrapped
            // Contains.
            return WrapperElementFactoryTable.Contains(propertyOwner?.WrapperPropertyOwner);
        }

        public IAppointedConcept GetAppointedConcept(IConcept concept)
        {
            // The null-conditional passes null to the wrapped lookup when concept is null; the
            // result is cast with as, so a mismatched type also gives null.
            var tmpResult = WrapperElementFactoryTable.GetAppointedConcept(concept?.WrapperConcept);
            return Registry.Factory.Create(tmpResult) as IAppointedConcept;
        }

        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
        {
            var tmpResult = WrapperElementFactoryTable.GetOverlappedAppointedConcept(appointedConcept?.WrapperAppointedConcept);
            // Same pattern as GetAppointedConcept: a null argument is forwarded as null and the
            // result is cast with as.
            return Registry.Factory.Create(tmpResult) as IOverlappedAppointedConcept;
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddCoreContractPropertySource(IContractPropertySource cps)
        {
            // Forwards the wrapped source, or null when cps is null, with no logging.
            WrapperElementFactoryTable.AddCoreContractPropertySource(cps?.WrapperContractPropertySource);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void RemoveCoreContractPropertySource(IContractPropertySource cps)
        {
            // Mirrors AddCoreContractPropertySource, with the same null handling.
            WrapperElementFactoryTable.RemoveCoreContractPropertySource(cps?.WrapperContractPropertySource);
        }


        /// <summary>
        /// Each read returns a new lambda that fetches ElementFactoryTableRows when it is invoked,
        /// not when the property is read.
        /// </summary>
        public Func<IModelCollection<IModelObject>> WrapperItems { get { return ()=>WrapperElementFactoryTable.ElementFactoryTableRows; } }

        public override bool WrapperIsAlive()
        {
            // A null wrapped table is reported as not alive instead of throwing.
            return WrapperElementFactoryTable?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class is signed first; the wrapped table is then signed only if it is not
            // null.
            base.WrapperSignAllDerived();
            WrapperElementFactoryTable?.SignAllDerived();
        }
    }
}
