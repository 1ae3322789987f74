/*
 * Turns objects from the Polynom wrapper model layer into their FullMdm counterparts, with one
 * Create method per type whose name runs from R to V. Nearly every method hands the incoming
 * wrapper object, plus a lambda that would construct the matching FullMdm class, to Ensure, and
 * Ensure decides whether that lambda runs. Each constructed object is given the wrapped source
 * together with the factory's own _registry, _subscriptionsManager and ObjectIdMapper.
 * CreateTicketConceptAppointer is the exception: it has no input object and no Ensure call. A
 * private overload for stored ticket context storage first looks up a live object through the
 * registry and then goes back through the public Create path.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Фабрика-сервис продвинутой обертки. Фабрика одна на все сессии
    /// </summary>
    public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
    {
        /// <summary>
        /// The unqualified IRtfPropertyValue in the return type is the FullMdm interface, so the
        /// wrapper-side interface with the same simple name is written with its full namespace. The
        /// same naming scheme runs through every method below, so keep the qualification when
        /// copying one. The lambda is only a deferred constructor call: nothing is built here
        /// unless Ensure invokes it, and the wrapper object is captured so the same instance
        /// reaches the constructor.
        /// </summary>
        public IRtfPropertyValue CreateRtfPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyValue wrapperRtfPropertyValue) 
        {
            // _registry, _subscriptionsManager and ObjectIdMapper are read when the lambda
            // executes, not when CreateRtfPropertyValue is entered, because the lambda captures
            // this rather than copies of the values. Keep the Ensure type argument and the
            // constructed class identical, as every method here does.
            return Ensure<RtfPropertyValue>(wrapperRtfPropertyValue, () => new RtfPropertyValue(wrapperRtfPropertyValue, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The source type comes from the Common wrapper model's MetaInformation namespace, not
        /// from Properties. Parameters in this class come from Properties, Common, Security,
        /// Storage, EventLogRecords and Tickets, so check the namespace before reusing a method as
        /// a template.
        /// </summary>
        public IRunTimeClassifierReflection CreateRunTimeClassifierReflection(Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.IRunTimeClassifierReflection wrapperRunTimeClassifierReflection) 
        {
            return Ensure<RunTimeClassifierReflection>(wrapperRunTimeClassifierReflection, () => new RunTimeClassifierReflection(wrapperRunTimeClassifierReflection, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The parameter is the concrete ScopeClassificationTree class from the StandardReferences
        /// tree view namespace, not an interface. Callers therefore need that exact class or a
        /// subclass; an interface reference will not bind to this overload.
        /// </summary>
        public IScopeClassificationTree CreateScopeClassificationTree(Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree wrapperScopeClassificationTree) 
        {
            return Ensure<ScopeClassificationTree>(wrapperScopeClassificationTree, () => new ScopeClassificationTree(wrapperScopeClassificationTree, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// This overload also takes a concrete class, here from the Scopes tree view namespace,
        /// which differs from the StandardReferences namespace used by
        /// CreateScopeClassificationTree above.
        /// </summary>
        public IScopeTree CreateScopeTree(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView.ScopeTree wrapperScopeTree) 
        {
            return Ensure<ScopeTree>(wrapperScopeTree, () => new ScopeTree(wrapperScopeTree, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The wrapper security manager passed in is handed to the lambda unchanged; any resolution
        /// or lookup of it is left to Ensure and the SecurityManager constructor.
        /// </summary>
        public ISecurityManager CreateSecurityManager(Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager wrapperSecurityManager) 
        {
            return Ensure<SecurityManager>(wrapperSecurityManager, () => new SecurityManager(wrapperSecurityManager, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Another concrete-class parameter, taken from the Security model's TreeView namespace,
        /// alongside ScopeTree and ScopeClassificationTree.
        /// </summary>
        public ISecurityTree CreateSecurityTree(Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree wrapperSecurityTree) 
        {
            return Ensure<SecurityTree>(wrapperSecurityTree, () => new SecurityTree(wrapperSecurityTree, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// SerialNumbers comes from the Properties SerialNumbersPackage namespace and follows the
        /// standard pattern without extra arguments.
        /// </summary>
        public ISerialNumbers CreateSerialNumbers(Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage.ISerialNumbers wrapperSerialNumbers) 
        {
            return Ensure<SerialNumbers>(wrapperSerialNumbers, () => new SerialNumbers(wrapperSerialNumbers, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Session record groups come from the EventLogRecords wrapper;
        /// CreateTransactionRecordsGroup further down maps the other record group type from that
        /// same namespace.
        /// </summary>
        public ISessionRecordsGroup CreateSessionRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ISessionRecordsGroup wrapperSessionRecordsGroup) 
        {
            return Ensure<SessionRecordsGroup>(wrapperSessionRecordsGroup, () => new SessionRecordsGroup(wrapperSessionRecordsGroup, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// CreateSetPropertyDefinition, CreateSetPropertyDefinitionItem and CreateSetPropertyValue
        /// share the SimpleRow.Set namespace. Each handles a single object, so building the
        /// definition does not build its items; each item goes through its own Create call and its
        /// own Ensure.
        /// </summary>
        public ISetPropertyDefinition CreateSetPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinition wrapperSetPropertyDefinition) 
        {
            return Ensure<SetPropertyDefinition>(wrapperSetPropertyDefinition, () => new SetPropertyDefinition(wrapperSetPropertyDefinition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Items arrive one at a time, so a definition with three items means three separate calls,
        /// each passing through Ensure independently.
        /// </summary>
        public ISetPropertyDefinitionItem CreateSetPropertyDefinitionItem(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyDefinitionItem wrapperSetPropertyDefinitionItem) 
        {
            return Ensure<SetPropertyDefinitionItem>(wrapperSetPropertyDefinitionItem, () => new SetPropertyDefinitionItem(wrapperSetPropertyDefinitionItem, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The value side of the Set trio; it receives only the wrapper value, so any link to its
        /// definition must come through the wrapped object or the shared registry.
        /// </summary>
        public ISetPropertyValue CreateSetPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Set.ISetPropertyValue wrapperSetPropertyValue) 
        {
            return Ensure<SetPropertyValue>(wrapperSetPropertyValue, () => new SetPropertyValue(wrapperSetPropertyValue, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// SimilarCharacters and SimilarCharactersTable both come from the Storage wrapper model,
        /// which is also where CreateStorage takes its input.
        /// </summary>
        public ISimilarCharacters CreateSimilarCharacters(Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharacters wrapperSimilarCharacters) 
        {
            return Ensure<SimilarCharacters>(wrapperSimilarCharacters, () => new SimilarCharacters(wrapperSimilarCharacters, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The table is converted as a single object; its entries are not walked or converted in
        /// this method.
        /// </summary>
        public ISimilarCharactersTable CreateSimilarCharactersTable(Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters.ISimilarCharactersTable wrapperSimilarCharactersTable) 
        {
            return Ensure<SimilarCharactersTable>(wrapperSimilarCharactersTable, () => new SimilarCharactersTable(wrapperSimilarCharactersTable, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// CreateSimpleCondition and CreateStoredCondition both take their input from the
        /// Properties Search namespace and are otherwise unrelated in this class.
        /// </summary>
        public ISimpleCondition CreateSimpleCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ISimpleCondition wrapperSimpleCondition) 
        {
            return Ensure<SimpleCondition>(wrapperSimpleCondition, () => new SimpleCondition(wrapperSimpleCondition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The SSL configuration comes from the Security ExternalAuthorizations namespace and is
        /// passed through with the same three factory-wide dependencies as every other wrapper.
        /// </summary>
        public ISslConfiguration CreateSslConfiguration(Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations.ISslConfiguration wrapperSslConfiguration) 
        {
            return Ensure<SslConfiguration>(wrapperSslConfiguration, () => new SslConfiguration(wrapperSslConfiguration, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The source namespace is Common.Extensions.Statistic, without the Model segment that most
        /// other parameters carry.
        /// </summary>
        public IStatisticItem CreateStatisticItem(Welletec.Polynom.Wrapper.Common.Extensions.Statistic.IStatisticItem wrapperStatisticItem) 
        {
            return Ensure<StatisticItem>(wrapperStatisticItem, () => new StatisticItem(wrapperStatisticItem, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The resulting Storage is built with the same _registry as the objects it may later
        /// expose, because every Create method here passes that one field.
        /// </summary>
        public IStorage CreateStorage(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage wrapperStorage) 
        {
            return Ensure<Storage>(wrapperStorage, () => new Storage(wrapperStorage, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// A stored condition is mapped directly from its wrapper object here. This differs from
        /// stored ticket context storage, which is first re-resolved through the registry by the
        /// private overload below.
        /// </summary>
        public IStoredCondition CreateStoredCondition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IStoredCondition wrapperStoredCondition) 
        {
            return Ensure<StoredCondition>(wrapperStoredCondition, () => new StoredCondition(wrapperStoredCondition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStringAttribute CreateStringAttribute(Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes.IStringAttribute wrapperStringAttribute) 
        {
            return Ensure<StringAttribute>(wrapperStringAttribute, () => new StringAttribute(wrapperStringAttribute, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStringPropertyDefinition CreateStringPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition wrapperStringPropertyDefinition) 
        {
            return Ensure<StringPropertyDefinition>(wrapperStringPropertyDefinition, () => new StringPropertyDefinition(wrapperStringPropertyDefinition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStringPropertyValue CreateStringPropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyValue wrapperStringPropertyValue) 
        {
            return Ensure<StringPropertyValue>(wrapperStringPropertyValue, () => new StringPropertyValue(wrapperStringPropertyValue, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// CreateStructureConceptRight, CreateStructureConceptSecurity, CreateStructureRight and
        /// CreateStructureSecurity all take input from Catalogization.Security and each map exactly
        /// one object per call.
        /// </summary>
        public IStructureConceptRight CreateStructureConceptRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptRight wrapperStructureConceptRight) 
        {
            return Ensure<StructureConceptRight>(wrapperStructureConceptRight, () => new StructureConceptRight(wrapperStructureConceptRight, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStructureConceptSecurity CreateStructureConceptSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureConceptSecurity wrapperStructureConceptSecurity) 
        {
            return Ensure<StructureConceptSecurity>(wrapperStructureConceptSecurity, () => new StructureConceptSecurity(wrapperStructureConceptSecurity, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStructureRight CreateStructureRight(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureRight wrapperStructureRight) 
        {
            return Ensure<StructureRight>(wrapperStructureRight, () => new StructureRight(wrapperStructureRight, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IStructureSecurity CreateStructureSecurity(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity wrapperStructureSecurity) 
        {
            return Ensure<StructureSecurity>(wrapperStructureSecurity, () => new StructureSecurity(wrapperStructureSecurity, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Table, TableCell, TableCellValue, TableColumn and TableRow come from the
        /// Ownership.OwnersTable namespace, while TableColumnDefinition and UserTableSettings come
        /// from Ownership.Table. Identical simple names in the two namespaces are not
        /// interchangeable.
        /// </summary>
        public ITable CreateTable(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITable wrapperTable) 
        {
            return Ensure<Table>(wrapperTable, () => new Table(wrapperTable, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITableCell CreateTableCell(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCell wrapperTableCell) 
        {
            return Ensure<TableCell>(wrapperTableCell, () => new TableCell(wrapperTableCell, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITableCellValue CreateTableCellValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableCellValue wrapperTableCellValue) 
        {
            return Ensure<TableCellValue>(wrapperTableCellValue, () => new TableCellValue(wrapperTableCellValue, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITableColumn CreateTableColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableColumn wrapperTableColumn) 
        {
            return Ensure<TableColumn>(wrapperTableColumn, () => new TableColumn(wrapperTableColumn, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// This parameter is taken from Ownership.Table, not from OwnersTable like its neighbours,
        /// even though the method sits among the owners-table group.
        /// </summary>
        public ITableColumnDefinition CreateTableColumnDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition) 
        {
            return Ensure<TableColumnDefinition>(wrapperTableColumnDefinition, () => new TableColumnDefinition(wrapperTableColumnDefinition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The TableProperty types come from BaseProperties.TableProperties and are separate from
        /// the Ownership table types above, despite the similar names.
        /// </summary>
        public ITablePropertyDefinition CreateTablePropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition wrapperTablePropertyDefinition) 
        {
            return Ensure<TablePropertyDefinition>(wrapperTablePropertyDefinition, () => new TablePropertyDefinition(wrapperTablePropertyDefinition, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITablePropertyDefinitionColumn CreateTablePropertyDefinitionColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinitionColumn wrapperTablePropertyDefinitionColumn) 
        {
            return Ensure<TablePropertyDefinitionColumn>(wrapperTablePropertyDefinitionColumn, () => new TablePropertyDefinitionColumn(wrapperTablePropertyDefinitionColumn, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITablePropertyRow CreateTablePropertyRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow wrapperTablePropertyRow) 
        {
            return Ensure<TablePropertyRow>(wrapperTablePropertyRow, () => new TablePropertyRow(wrapperTablePropertyRow, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITablePropertyValue CreateTablePropertyValue(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValue wrapperTablePropertyValue) 
        {
            return Ensure<TablePropertyValue>(wrapperTablePropertyValue, () => new TablePropertyValue(wrapperTablePropertyValue, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITablePropertyValueColumn CreateTablePropertyValueColumn(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn wrapperTablePropertyValueColumn) 
        {
            return Ensure<TablePropertyValueColumn>(wrapperTablePropertyValueColumn, () => new TablePropertyValueColumn(wrapperTablePropertyValueColumn, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITableRow CreateTableRow(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ITableRow wrapperTableRow) 
        {
            return Ensure<TableRow>(wrapperTableRow, () => new TableRow(wrapperTableRow, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITicket CreateTicket(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket wrapperTicket) 
        {
            return Ensure<Ticket>(wrapperTicket, () => new Ticket(wrapperTicket, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITicketMessage CreateTicketMessage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage wrapperTicketMessage) 
        {
            return Ensure<TicketMessage>(wrapperTicketMessage, () => new TicketMessage(wrapperTicketMessage, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// There is no wrapper object to pass to Ensure, so nothing identifies an existing
        /// instance. Each call constructs and returns a new TicketConceptAppointer built only from
        /// the factory's shared dependencies.
        /// </summary>
        public ITicketConceptAppointer CreateTicketConceptAppointer() 
        {
            return new TicketConceptAppointer(_registry, _subscriptionsManager, this.ObjectIdMapper);
        }

        public ITicketsLog CreateTicketsLog(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLog wrapperTicketsLog) 
        {
            return Ensure<TicketsLog>(wrapperTicketsLog, () => new TicketsLog(wrapperTicketsLog, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITicketsLogRecord CreateTicketsLogRecord(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketsLogs.ITicketsLogRecord wrapperTicketsLogRecord) 
        {
            return Ensure<TicketsLogRecord>(wrapperTicketsLogRecord, () => new TicketsLogRecord(wrapperTicketsLogRecord, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITicketsManager CreateTicketsManager(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketsManager wrapperTicketsManager) 
        {
            return Ensure<TicketsManager>(wrapperTicketsManager, () => new TicketsManager(wrapperTicketsManager, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The public entry point for live context storage objects. The private overload below
        /// sends stored variants back here after looking up the live object.
        /// </summary>
        public ITicketStructureItemContextStorage CreateTicketStructureItemContextStorage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorage wrapperTicketStructureItemContextStorage) 
        {
            return Ensure<TicketStructureItemContextStorage>(wrapperTicketStructureItemContextStorage, () => new TicketStructureItemContextStorage(wrapperTicketStructureItemContextStorage, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Accepts the stored form of ticket context storage. Only its StructureItem is read;
        /// everything else in the stored object is ignored. A null argument throws
        /// NullReferenceException at the property access, before the registry is consulted.
        /// </summary>
        private ITicketStructureItemContextStorage CreateTicketStructureItemContextStorage(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.TicketContexts.StructureItemBasedBusinessProcess.ITicketStructureItemContextStorageStored wrapperTicketStructureItemContextStorageStored) 
        {
            // Asks the TicketsManager held by the registry's TicketsModelRegistry for the
            // accountable-users settings of that structure item. The conversion therefore reflects
            // what the manager currently returns, not a snapshot kept in the stored object.
            var actualTicketStructureItemContextStorage = _registry.TicketsModelRegistry.TicketsManager.GetAccountableUsersSettingsFor(wrapperTicketStructureItemContextStorageStored.StructureItem);
            // The looked-up object is passed back through CreateTicketStructureItemContextStorage,
            // so the final wrapper is produced by the regular Ensure path and not built directly
            // here.
            return CreateTicketStructureItemContextStorage(actualTicketStructureItemContextStorage);
        }

        /// <summary>
        /// Takes the concrete Transaction class from the Properties Transactions namespace rather
        /// than an interface.
        /// </summary>
        public ITransaction CreateTransaction(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions.Transaction wrapperTransaction) 
        {
            return Ensure<Transaction>(wrapperTransaction, () => new Transaction(wrapperTransaction, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public ITransactionRecordsGroup CreateTransactionRecordsGroup(Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model.ITransactionRecordsGroup wrapperTransactionRecordsGroup) 
        {
            return Ensure<TransactionRecordsGroup>(wrapperTransactionRecordsGroup, () => new TransactionRecordsGroup(wrapperTransactionRecordsGroup, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The method names do not match: a TreeElement from the VirtualTreeView namespace becomes
        /// a FullMdm TreeNode. Search for TreeElement, not TreeNode, when tracing callers on the
        /// wrapper side.
        /// </summary>
        public ITreeNode CreateTreeNode(Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.TreeElement wrapperTreeNode) 
        {
            return Ensure<TreeNode>(wrapperTreeNode, () => new TreeNode(wrapperTreeNode, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// CreateUser and CreateUserOptions take input from the Security wrapper model, whereas
        /// CreateUserOptionsForRestrictedList draws on the Properties Security namespace.
        /// </summary>
        public IUser CreateUser(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser wrapperUser) 
        {
            return Ensure<User>(wrapperUser, () => new User(wrapperUser, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IUserOptions CreateUserOptions(Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions wrapperUserOptions) 
        {
            return Ensure<UserOptions>(wrapperUserOptions, () => new UserOptions(wrapperUserOptions, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// The parameter comes from Properties.Extensions.Model.Security, a different namespace
        /// from the Security wrapper that supplies IUser and IUserOptions.
        /// </summary>
        public IUserOptionsForRestrictedList CreateUserOptionsForRestrictedList(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Security.IUserOptionsForRestrictedList wrapperUserOptionsForRestrictedList) 
        {
            return Ensure<UserOptionsForRestrictedList>(wrapperUserOptionsForRestrictedList, () => new UserOptionsForRestrictedList(wrapperUserOptionsForRestrictedList, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// User table settings come from Ownership.Table, the same namespace as
        /// TableColumnDefinition.
        /// </summary>
        public IUserTableSettings CreateUserTableSettings(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapperUserTableSettings) 
        {
            return Ensure<UserTableSettings>(wrapperUserTableSettings, () => new UserTableSettings(wrapperUserTableSettings, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        public IViewpoint CreateViewpoint(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint wrapperViewpoint) 
        {
            return Ensure<Viewpoint>(wrapperViewpoint, () => new Viewpoint(wrapperViewpoint, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }

        /// <summary>
        /// Catalogs and single viewpoints are converted separately; wrapping a catalog does not
        /// wrap the viewpoints it contains.
        /// </summary>
        public IViewpointCatalog CreateViewpointCatalog(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog wrapperViewpointCatalog) 
        {
            return Ensure<ViewpointCatalog>(wrapperViewpointCatalog, () => new ViewpointCatalog(wrapperViewpointCatalog, _registry, _subscriptionsManager, this.ObjectIdMapper));
        }
    }
}
