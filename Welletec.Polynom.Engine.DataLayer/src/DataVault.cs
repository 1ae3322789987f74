/*
 * Caches DataObject instances read from the database, keyed by CoreObjectIdentifier, and fetches
 * the missing ones in batches. Requests are grouped by class type id. An object is served from
 * _dataObjectCache when every member its load type needs is already loaded; otherwise it is read
 * with an IN-list query or, for large or mixed batches, through a temporary virtual table filled
 * by bulk copy. Each row read goes through InnerCreateOrUpdateDataObject, which merges it with any
 * cached version and adds it to the all-instances lists in _allInstancesCache.
 * _collectionsAllInstancesByType tells which of those lists a new object of a class must join, and
 * it is rebuilt each time a list is stored. Cache writes run under _lock, and the classifier map
 * is guarded by locking on itself.
 */
#nullable enable


namespace Welletec.Polynom.Engine.DataLayer;

using System.Data;

using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.DataLayer.Collections;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// Owns the per-vault object cache and the all-instances cache and shares one database schema with
/// every vault that has the same vault key and model hash. Dispose releases both caches.
/// </summary>
public class DataVault : IDisposable
{
    private readonly IRunTimeModelManager _modelManager;
    /// <summary>
    /// The constructor creates this before the mapper and the command builder and passes the same
    /// instance to both, and CreateDatabase passes it to the storage that fills the schema, so
    /// column names agree between schema, queries and readers.
    /// </summary>
    private readonly DerivedColumnNames _derivedColumnNames;
    private readonly DataObjectMapper _dataObjectMapper;
    private readonly DataObjectCommandBuilder _commandBuilder;
    /// <summary>
    /// Batch size threshold. Below it, identifiers go into an IN-list query; at or above it, they
    /// are bulk-copied into a virtual table. For example, 1999 identifiers use the IN form and 2000
    /// use the virtual table.
    /// </summary>
    public const int MaxDirectFetchIdentifierCount = 2000;

    /// <summary>
    /// Holds the latest DataObject for each identifier. Updates swap in a whole new instance with
    /// Reset rather than changing the cached one in place, except for collection values set by
    /// UpdateDataObjectCollection.
    /// </summary>
    private readonly Welletec.Polynom.Common.Cache.ObjectCache<
        Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier, DataObject>
        _dataObjectCache = new Welletec.Polynom.Common.Cache.ObjectCache<
            Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier, DataObject>(DefaultCacheTimeSpan);

    /// <summary>
    /// For each classifier whose full instance list has been fetched, holds the identifiers of all
    /// its instances (not the objects). It is built with a quarter of DefaultCacheTimeSpan, which
    /// is 5 minutes.
    /// </summary>
    private readonly Welletec.Polynom.Common.Cache.ObjectCache<Welletec.Polynom.Engine.Runtimemodel.Interfaces.
                                                                IRunTimeClassifier,
        Welletec.Polynom.Engine.DataLayer.Collections.SimpleDataObjectCollection>
        _allInstancesCache = new Welletec.Polynom.Common.Cache.ObjectCache<Welletec.Polynom.Engine.Runtimemodel.Interfaces.
                                                                            IRunTimeClassifier,
            Welletec.Polynom.Engine.DataLayer.Collections.SimpleDataObjectCollection>(
                DefaultCacheTimeSpan / 4);

    /// <summary>
    /// Static fields are initialised before any instance field, so the two cache initialisers above
    /// can read this value even though it is declared after them.
    /// </summary>
    public static readonly TimeSpan DefaultCacheTimeSpan = TimeSpan.FromMinutes(20.0);

    /// <summary>
    /// Maps a class to the set of classifiers whose cached all-instances lists must also receive a
    /// newly loaded object of that class. This instance is only cleared and refilled, never
    /// replaced, so code that locks on it always locks the same object.
    /// </summary>
    private Dictionary<IRunTimeClassifier, HashSet<IRunTimeClassifier>>
        _collectionsAllInstancesByType =
            new Dictionary<IRunTimeClassifier, HashSet<IRunTimeClassifier>>();


    /// <summary>
    /// Recursion is allowed so that a caller holding the write lock through EnterWriteLock can
    /// still call methods that take the read or write side again.
    /// </summary>
    private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);


    /// <summary>
    /// CreateSchema must run before the command builder is constructed, because the builder is
    /// given this.Schema.
    /// </summary>
    public DataVault(IDriver driver, IRunTimeModelManager modelManager)
    {
        this._modelManager        = modelManager;
        this.Driver               = driver;
        this._derivedColumnNames  = new DerivedColumnNames();
        this._dataObjectMapper    = new DataObjectMapper(this._derivedColumnNames);
        this.CreateSchema();
        this._commandBuilder = new DataObjectCommandBuilder(this.Schema, this._derivedColumnNames);
    }

    /// <summary>
    /// Builds a database for the driver, creates its schema under the driver's schema name and
    /// fills it from the runtime model. CreateSchema calls it only when the shared cache has no
    /// database for this key.
    /// </summary>
    private IDatabase CreateDatabase()
    {
        IDatabase                database     = DatabaseFactory.Create(this.Driver);
        ISchema                  schema       = database.CreateSchema(this.Driver.SchemaName);
        var                      dataObjectStorage = new DataObjectStorage(this._derivedColumnNames);
        dataObjectStorage.FillSchema(schema, this._modelManager);
        return database;
    }

    /// <summary>
    /// The cache key pairs the driver's vault key with the model hash. Two vaults with the same key
    /// and hash therefore share one database and schema, and a changed model hash leads to a new
    /// one. Set's return value is the database the code keeps.
    /// </summary>
    private void CreateSchema()
    {
        var key      = new KeyValuePair<Guid, Guid>(this.Driver.VaultKey, this._modelManager.Hash);
        var database = DatabaseFactory.DatabaseCache.Get(key) ?? DatabaseFactory.DatabaseCache.Set(key, this.CreateDatabase());
        this.Schema = database.Schema;
    }

    private ISchema Schema { get; set; }


    public IDriver Driver { get; }

    /// <summary>
    /// True once at least one classifier's full instance list is held in _allInstancesCache.
    /// </summary>
    public bool HasAllInstances
    {
        get { return this._allInstancesCache.Count > 0; }
    }

    /// <summary>
    /// Lets callers hold the write side of _lock across several vault calls. Every EnterWriteLock
    /// must be matched by ExitWriteLock on the same thread.
    /// </summary>
    public void EnterWriteLock()
    {
        this._lock.EnterWriteLock();
    }

    public void ExitWriteLock()
    {
        this._lock.ExitWriteLock();
    }

    /// <summary>
    /// Public entry point for callers that already hold a data row. It merges the row into the
    /// cache exactly as fetch paths do.
    /// </summary>
    public DataObject CreateOrUpdateDataObject(
        IRunTimeClass               runTimeClass,
        int                         objectId,
        IDataRecord                 reader,
        DataObjectLoadType          loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        return this.InnerCreateOrUpdateDataObject(runTimeClass, objectId, reader, loadType, forcedAttributes);
    }

    /// <summary>
    /// An objectId of 0 is rejected with ArgumentException before any lookup. Otherwise the class's
    /// short id and the object id form the identifier, and the result depends only on the cache;
    /// the database is not queried.
    /// </summary>
    public bool TryGetDataObject(IRunTimeClass runTimeClass, int objectId, out DataObject? dataObject)
    {
        if (objectId == 0)
        {
            throw new ArgumentException(null, nameof(objectId));
        }

        var identifier = CoreObjectIdentifier.Create(runTimeClass.ShortClassId, objectId);
        return this.TryGetDataObject(identifier, out dataObject);
    }

    /// <summary>
    /// Returns the cached object or null, read under the read side of _lock. The object may have
    /// only some of its members loaded.
    /// </summary>
    public DataObject? GetExistsDataObject(CoreObjectIdentifier identifier)
    {
        using (this._lock.EnterRead())
        {
            return this._dataObjectCache.Get(identifier);
        }
    }

    /// <summary>
    /// Roles whose multiplicity kind is not Many get plain identifier collections. Many roles get
    /// associated collections that pair each target identifier with an association object
    /// identifier, as ReadAssociationClassObjects fills them. IsOrdered chooses the index-aware
    /// variant in both cases.
    /// </summary>
    public static DataObjectCollection CreateDataObjectCollectionByRole(IRunTimeRole role, int capacity = 0)
    {
        if (role.Kind != MultiplicityKind.Many)
        {
            return !role.IsOrdered
                       ? new SimpleDataObjectCollection(capacity)
                       : new OrderedDataObjectCollection(capacity);
        }

        return !role.IsOrdered
                   ? new AssociatedDataObjectCollection(capacity)
                   : new OrderedAssociatedDataObjectCollection(capacity);
    }

    /// <summary>
    /// Cache-only lookup of the identifier as given; the database is never queried here.
    /// </summary>
    public bool TryGetDataObject(CoreObjectIdentifier identifier, out DataObject? dataObject)
    {
        return this._dataObjectCache.TryGet(identifier, out dataObject);
    }

    /// <summary>
    /// Succeeds only when the owner is cached and the role at this index has been loaded; an owner
    /// cached without that role returns false.
    /// </summary>
    public bool TryGetDataObjectCollection(CoreObjectIdentifier ownerId, short index, out DataObjectCollection? dataObjectCollection)
    {
        dataObjectCollection = this.GetDataObjectCollection(ownerId, index);
        return dataObjectCollection != null;
    }

    public DataObjectCollection? GetExistsDataCollection(CoreObjectIdentifier ownerId, IRunTimeRole role)
    {
        using (this._lock.EnterRead())
        {
            return this.GetDataObjectCollection(ownerId, role.Index);
        }
    }

    /// <summary>
    /// Stores a loaded collection into the cached owner at the role index. If the owner is not
    /// cached, nothing happens, so the collection is then kept only by the caller. Unlike value
    /// updates, this changes the cached instance in place.
    /// </summary>
    public void UpdateDataObjectCollection(
        CoreObjectIdentifier identifier,
        short index,
        DataObjectCollection collection)
    {
        using (this._lock.EnterWrite())
        {
            DataObject? cachedObject;
            if (!this._dataObjectCache.TryGet(identifier, out cachedObject))
            {
                return;
            }
            cachedObject!.SetValue(index, collection);
        }
    }

    /// <summary>
    /// If the identifier's type id is unknown to the model manager, the method returns early and
    /// the cache entry is left as it is. Otherwise the object leaves _dataObjectCache and every
    /// all-instances list that RemoveFromAllInstances finds for its class.
    /// </summary>
    public void RemoveDataObject(CoreObjectIdentifier identifier)
    {
        IRunTimeClass runTimeClass;
        if (!this._modelManager.TryGetClass(identifier.TypeId, out runTimeClass))
        {
            return;
        }
        this._dataObjectCache.Remove(identifier, true);
        this.RemoveFromAllInstances(runTimeClass, identifier);
    }

    /// <summary>
    /// Copies the loaded values of data onto a new DataObject built from the cached one, then swaps
    /// it into the cache. Code that still holds the old cached reference keeps its version. When
    /// nothing is cached and canCreate is false, the call does nothing. When canCreate is true, an
    /// empty object is created from data's identifier, class and permanence, and only this new
    /// object is added to the all-instances lists.
    /// </summary>
    public void UpdateDataObjectValues(DataObject data, bool canCreate = false)
    {
        bool isNew        = false;
        DataObject dataObject;
        if (this.TryGetDataObject(data.Identifier, out var loadedObject))
        {
            dataObject = CloneDataObject(loadedObject!);
        }
        else
        {
            if (!canCreate)
            {
                return;
            }
            dataObject = CreateDataObject(data.Identifier, data.RunTimeClass!, data.IsPermanent);
            isNew = true;
        }
        foreach (var loadedValue in data.LoadedValues)
        {
            dataObject.SetValue(loadedValue.Key, loadedValue.Value);
        }
        this._dataObjectCache.Reset(dataObject.Identifier, dataObject);
        if (isNew)
        {
            this.AddToAllInstances(dataObject);
        }
    }

    /// <summary>
    /// Marks the given members of the cached object as not loaded on a fresh copy. Later fetches
    /// whose load type needs those members will therefore go back to the database. An identifier
    /// that is not cached is ignored.
    /// </summary>
    public void ResetDataObjectValues(
        CoreObjectIdentifier                           identifier,
        IReadOnlyCollection<IRunTimeClassifierMember>? dataObjectMembers)
    {
        DataObject? dataObject;
        if (!this.TryGetDataObject(identifier, out dataObject))
        {
            return;
        }
        dataObject = CloneDataObject(dataObject!);
        foreach (var dataObjectMember in dataObjectMembers!)
        {
            dataObject.ResetValue(dataObjectMember.Index);
        }
        this._dataObjectCache.Reset(dataObject.Identifier, dataObject);
    }

    /// <summary>
    /// Only _dataObjectCache is cleared. _allInstancesCache and the classifier map keep their
    /// entries, so later FetchAllInstances calls reload the objects by identifier instead of
    /// re-querying whole tables.
    /// </summary>
    public void ClearCaches()
    {
        this._dataObjectCache.Clear();
    }


    public void Dispose()
    {
        this._dataObjectCache?.Dispose();
        this._allInstancesCache?.Dispose();
    }

    /// <summary>
    /// Defaults to ReadCommitted. The fetch methods below call Open on the returned scope and
    /// dispose it when they finish.
    /// </summary>
    public IReadonlyTransactionScope EnsureReadonlyTransactionScope(
        IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
    {
        return this.Driver.EnsureReadonlyTransactionScope(isolationLevel);
    }

    /// <summary>
    /// Lists the members a cached object must have loaded to count as fully loaded for this load
    /// type. Reference loads need role members, association-class role members and only the
    /// primitives marked IsAlwaysFetch. Object loads need those roles plus every primitive member.
    /// Forced attributes are added in both cases, and the Union calls drop duplicates. Any other
    /// load type throws ArgumentOutOfRangeException.
    /// </summary>
    public IEnumerable<IRunTimeClassifierMember> GetMembersForFullLoad(
        DataObjectLoadType                         loadType,
        IRunTimeClass                              cls,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes)
    {
        DataObjectClassMapper classMapper = this._dataObjectMapper.Get(cls);
        IEnumerable<IRunTimeClassifierMember> columns;
        switch (loadType)
        {
        case DataObjectLoadType.Reference:
            columns = classMapper.GetRoleMembers().Select(t => t.Key)
                                 .Union(classMapper.GetAssociationClassRoleMembers().Select(t => t.Key))
                                 .Cast<IRunTimeClassifierMember>()
                                 .Union<IRunTimeClassifierMember>(classMapper.GetPrimitiveMembers().Where(t => t.IsAlwaysFetch));
            break;
        case DataObjectLoadType.Object:
            columns = classMapper.GetRoleMembers().Select(t => t.Key)
                                 .Union(classMapper.GetAssociationClassRoleMembers().Select(t => t.Key))
                                 .Cast<IRunTimeClassifierMember>()
                                 .Union<IRunTimeClassifierMember>(classMapper.GetPrimitiveMembers());
            break;
        default:
            throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
        }
        if (forcedAttributes != null)
        {
            columns = columns.Union((IEnumerable<IRunTimeClassifierMember>) forcedAttributes);
        }
        return columns;
    }

    /// <summary>
    /// Works in two steps. First it finds the instance identifiers, from the classifier's cached
    /// list or by fetching all instances of each implementor. Then it loads those identifiers,
    /// reusing fully loaded cached objects. The returned sequence holds only the objects that step
    /// two actually found.
    /// </summary>
    public IEnumerable<DataObject> FetchAllInstances(
        IRunTimeClassifier                    classifier,
        DataObjectLoadType                    loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        using IReadonlyTransactionScope transactionScope = this.EnsureReadonlyTransactionScope();
        transactionScope.Open();
        SimpleDataObjectCollection? cached;
        // Cache hit: the identifier list is reused, but objects missing from the object cache or
        // lacking members for this load type are still fetched from the database.
        if (this._allInstancesCache.TryGet(classifier, out cached))
        {
            return this.InnerFetchObjectsByIdentifiers(transactionScope, cached!.Select(t => t.Identifier), loadType, forcedAttributes).Values;
        }
        cached = new SimpleDataObjectCollection();
        foreach (IRunTimeClass implementor in classifier.Implementors)
        {
            IEnumerable<DataObject> dataObjects = this.FetchAllInstancesByClass(implementor, loadType);
            // The lists store identifiers only, so the objects FetchAllInstancesByClass returns
            // are used here only to read their identifiers.
            cached.AddRange(dataObjects.Select(t => new CoreObjectIdentifierEx(t.Identifier, false)));
        }
        // The code keeps the collection that Set returns, so the code after this line works on the
        // stored instance.
        cached    = this._allInstancesCache.Set(classifier, cached);
        // Rebuilt right away so that objects loaded from now on are also added to this
        // classifier's new list.
        this.CalculateAllInstancesCollectionsByType();
        return this.InnerFetchObjectsByIdentifiers(transactionScope, cached!.Select(t => t.Identifier), loadType, forcedAttributes).Values;
    }

    /// <summary>
    /// Resolves a single-valued role for each owner in two batch reads. Owners are loaded with
    /// Reference load, which always covers role members. Then the targets not yet in the cache are
    /// loaded with the requested load type. Owners not found in the database, and owners whose
    /// target is not found, are left out of the result. Owners whose role value is empty map to
    /// null.
    /// </summary>
    public IDictionary<CoreObjectIdentifier, DataObject?> FetchOneToOneObjects(
        IRunTimeRole                    targetRole,
        IReadOnlyList<CoreObjectIdentifier> identityCollection,
        DataObjectLoadType              loadType)
    {
        // Only roles that are not multiple are accepted; collection roles go through
        // FetchOneToManyObjects or FetchManyToManyObjects.
        if (targetRole.IsMultiple)
        {
            throw new ArgumentException(null, nameof(targetRole));
        }
        var       resultCollection = new Dictionary<CoreObjectIdentifier, DataObject?>(identityCollection.Count);
        if (identityCollection.Count == 0)
            return resultCollection;

        using IReadonlyTransactionScope transactionScope = this.EnsureReadonlyTransactionScope();
        transactionScope.Open();
        // Distinct prevents loading the same owner twice. The grouping inside
        // InnerFetchObjectsByIdentifiers also drops empty identifiers.
        Dictionary<CoreObjectIdentifier, DataObject?> dictionary = this.InnerFetchObjectsByIdentifiers(transactionScope, identityCollection.Distinct(), DataObjectLoadType.Reference);
        using var dataObjectBufferCollection = new ManagedDictionary<CoreObjectIdentifier, CoreObjectIdentifier>(dictionary.Count);
        // Owners are grouped by their actual runtime class because each subclass may expose the
        // role through its own member, resolved per group below.
        using var groupedCollection = dictionary.Values
                                                .GroupToManagedDictionary(t => t!.RunTimeClass!, t => t!);
        foreach (KeyValuePair<IRunTimeClass, ManagedBag<DataObject>> keyValuePair in groupedCollection)
        {
            IRunTimeClassifierMember member = keyValuePair.Key.GetValidRunTimeClassifierMember((IRunTimeClassifierMember)targetRole);
            foreach (DataObject dataObject in keyValuePair.Value)
            {
                object? targetValue;
                // A missing or unloaded role value counts as an empty target, so the owner maps to
                // null rather than being buffered.
                CoreObjectIdentifier targetIdentifier = dataObject.TryGetValue(member, out targetValue)
                    ? (CoreObjectIdentifier)targetValue!
                    : CoreObjectIdentifier.Empty;
                if (targetIdentifier.IsEmpty)
                {
                    resultCollection[dataObject.Identifier] = null;
                }
                else
                {
                    DataObject? targetObject;
                    // A target found in the cache is used as it is, even if its loaded members do
                    // not match loadType. Only targets that are not cached are buffered for the
                    // batch fetch below.
                    if (this.TryGetDataObject(targetIdentifier, out targetObject))
                    {
                        resultCollection[dataObject.Identifier] = targetObject;
                    }
                    else
                    {
                        dataObjectBufferCollection[dataObject.Identifier] = targetIdentifier;
                    }
                }
            }
            // Each group's bag is disposed as soon as it has been walked. The grouped dictionary
            // itself is disposed by its using declaration.
            keyValuePair.Value.Dispose();
        }
        // One batch load for every uncached target, grouped by target class inside the call.
        // Example: owners (A,1) and (A,2) both point to (B,9); the call loads (B,9) once, and both
        // owners map to it below.
        Dictionary<CoreObjectIdentifier, DataObject?> fetchCollection = this.InnerFetchObjectsByIdentifiers(transactionScope, dataObjectBufferCollection.Values, loadType);
        foreach (KeyValuePair<CoreObjectIdentifier, CoreObjectIdentifier> keyValuePair in dataObjectBufferCollection)
        {
            DataObject? dataObject;
            if (fetchCollection.TryGetValue(keyValuePair.Value, out dataObject))
            {
                resultCollection[keyValuePair.Key] = dataObject;
            }
        }
        return resultCollection;
    }

    /// <summary>
    /// Loads multi-valued role collections for roles with no association class. Each result
    /// collection holds target identifiers, and the target objects themselves are also loaded into
    /// the cache with loadType. Owners whose collection is already cached keep it and cause no
    /// query. Empty and duplicate identifiers are dropped by grouping, so they have no entry in the
    /// result.
    /// </summary>
    public IDictionary<CoreObjectIdentifier, DataObjectCollection> FetchOneToManyObjects(
        IRunTimeRole                    targetRole,
        IReadOnlyList<CoreObjectIdentifier> identityCollection,
        DataObjectLoadType              loadType)
    {
        // Roles that have an association class are served by FetchManyToManyObjects; single-valued
        // roles by FetchOneToOneObjects.
        if (!targetRole.IsMultiple || targetRole.AssociationClassInfo != null)
        {
            throw new ArgumentException(null, nameof(targetRole));
        }
        using var identifierBuffer = new ManagedBag<CoreObjectIdentifier>(identityCollection.Count);
        var associationClassCollection = new Dictionary<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>>(identityCollection.Count);
        using ManagedDictionary<short, ManagedBag<CoreObjectIdentifier>> groupedObjects = GetGroupedIdentifiers(identityCollection);
        // The read lock keeps cached collections from being replaced while they are collected.
        // Owners with no cached collection get a new empty one that the query will fill.
        using (this._lock.EnterRead())
        {
            foreach (KeyValuePair<short, ManagedBag<CoreObjectIdentifier>> keyValuePair in groupedObjects)
            {
                IRunTimeClass ownerClass;
                if(!this._modelManager.TryGetClass(keyValuePair.Key, out ownerClass))
                    throw new Exception($"Could not find owner class of type {keyValuePair.Key}.");
                // Resolves the role member for the owner's actual class, so member.Index matches
                // that class's value slots.
                var             member            = (IRunTimeRole)ownerClass.GetValidRunTimeClassifierMember(targetRole);
                foreach (CoreObjectIdentifier ownerIdentifier in keyValuePair.Value)
                {
                    DataObjectCollection? dataObjectCollection = this.GetDataObjectCollection(ownerIdentifier, member.Index);
                    if (dataObjectCollection == null)
                    {
                        identifierBuffer.Add(ownerIdentifier);
                        dataObjectCollection = DataVault.CreateDataObjectCollectionByRole(member, 0);
                    }
                    associationClassCollection.Add(ownerIdentifier, new KeyValuePair<short, DataObjectCollection>(member.Index, dataObjectCollection));
                }
                keyValuePair.Value.Dispose();
            }
        }
        if (identifierBuffer.Count > 0)
        {
            using IReadonlyTransactionScope transactionScope = this.EnsureReadonlyTransactionScope();
            transactionScope.Open();
            // The IN form needs a single owner class, because the class id is passed as the one
            // CID parameter, and fewer than MaxDirectFetchIdentifierCount owners. Example: 10
            // owners of two classes use the virtual table even though 10 is well below the limit.
            if (groupedObjects.Count == 1 && identifierBuffer.Count < DataVault.MaxDirectFetchIdentifierCount)
            {
                short key = groupedObjects.Keys.First();
                IRunTimeClass    runTimeClass;
                if (!this._modelManager.TryGetClass(key, out runTimeClass))
                {
                    throw new ArgumentException("ownerTypeid");
                }
                var                         member    = (IRunTimeRole)runTimeClass.GetValidRunTimeClassifierMember((IRunTimeClassifierMember)targetRole);
                QueryData queryData = this._commandBuilder.BuildSelectAssociatedObjectsUseIn(member, identifierBuffer);
                try
                {
                    using (IQuery query = this.Schema.Database.CreateQuery(transactionScope, queryData.CommandText))
                    {
                        queryData.CreateParameter(query, "CID", key);
                        using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                        {
                            this.ReadAssociatedIdentifiers(reader, associationClassCollection);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw this.ExceptionHandler(ex);
                }
            }
            else
            {
                QueryManyData queryData = this._commandBuilder.BuildSelectAssociatedObjectsUseVirtTable(targetRole);
                // The buffered owner identifiers become the rows that the bulk copy below writes
                // into the virtual table that the query joins against.
                queryData.WhereData.Reader.SetData((object)identifierBuffer);
                try
                {
                    IDatabase database = this.Schema.Database;
                    database.CreateVirtualTable(transactionScope, queryData.WhereData.Table);
                    queryData.WhereData.Table.CreateBulkCopyQuery().Execute(transactionScope, (IDataReader)queryData.WhereData.Reader, CommandBehavior.SingleResult | CommandBehavior.KeyInfo);
                    using (IQuery query = database.CreateQuery(transactionScope, (queryData).CommandText))
                    {
                        using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                        {
                            this.ReadAssociatedIdentifiers(reader, associationClassCollection);
                        }
                        // The virtual table is dropped after the reader is disposed, inside the
                        // same transaction scope that created it.
                        database.DropTable(transactionScope.Connection, transactionScope.Transaction, queryData.WhereData.Table);
                    }
                }
                catch (Exception ex)
                {
                    throw this.ExceptionHandler(ex);
                }
            }
            // Writes every gathered collection back into its cached owner, including the ones
            // taken from the cache. Owners that are not cached are skipped by
            // UpdateDataObjectCollection.
            foreach (KeyValuePair<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> keyValuePair in associationClassCollection)
            {
                this.UpdateDataObjectCollection(keyValuePair.Key, keyValuePair.Value.Key, keyValuePair.Value.Value);
            }
            // Loads the associated objects themselves into the cache. The returned dictionary is
            // not used here; callers get only the collections of identifiers.
            this.InnerFetchObjectsByIdentifiers(transactionScope, associationClassCollection.Values.SelectMany(t => t.Value.Select(q => q.Identifier)), loadType);
        }
        var dictionary = new Dictionary<CoreObjectIdentifier, DataObjectCollection>(associationClassCollection.Count);
        foreach (KeyValuePair<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> keyValuePair in associationClassCollection)
        {
            DataObjectCollection dataObjectCollection = keyValuePair.Value.Value;
            dictionary.Add(keyValuePair.Key, dataObjectCollection);
        }
        return dictionary;
    }

    /// <summary>
    /// Public batch load with no outer transaction scope, so each per-class database read opens and
    /// disposes its own scope.
    /// </summary>
    public IReadOnlyDictionary<CoreObjectIdentifier, DataObject?> FetchObjectsByIdentifiers(IEnumerable<CoreObjectIdentifier> coreObjectIdentifiers,
        DataObjectLoadType loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        return this.InnerFetchObjectsByIdentifiers(null, coreObjectIdentifiers, loadType, forcedAttributes);
    }

    /// <summary>
    /// Chooses which of the owner's association-class roles to use from the end this role sits on.
    /// Any end other than EndB uses the role at EndA of AssociationBToC; EndB uses the role at EndA
    /// of AssociationAToC.
    /// </summary>
    public static IRunTimeRole GetToAssociationClassRole(IRunTimeRole targetRole)
    {
        return targetRole.AssociationEnd != targetRole.Association.EndB
                   ? targetRole.Owner.GetRole(targetRole.Association.AssociationBToC.EndA)
                   : targetRole.Owner.GetRole(targetRole.Association.AssociationAToC.EndA);
    }

    /// <summary>
    /// Maps a role to the owner's role at one end of the association class info. EndA selects
    /// TargetEnd; any other end selects SourceEnd.
    /// </summary>
    public static IRunTimeRole GetToManyEndRole(IRunTimeRole targetRole)
    {
        return targetRole.AssociationEnd != targetRole.Association.EndA
                   ? targetRole.Owner.GetRole(targetRole.AssociationClassInfo.SourceEnd)
                   : targetRole.Owner.GetRole(targetRole.AssociationClassInfo.TargetEnd);
    }

    /// <summary>
    /// Loads collections for roles that go through an association class. The association class
    /// objects are read and cached, and each owner's collection is filled with pairs of associated
    /// identifier and association-object identifier. When the role is many-to-many, the far-end
    /// objects are loaded into the cache too. Owners that already have the collection cached are
    /// not queried.
    /// </summary>
    public IDictionary<CoreObjectIdentifier, DataObjectCollection> FetchManyToManyObjects(
        IRunTimeRole                    targetRole,
        IReadOnlyList<CoreObjectIdentifier> identityCollection,
        DataObjectLoadType              loadType)
    {
        ArgumentNullException.ThrowIfNull(targetRole.AssociationClassInfo, "targetRole.AssociationClassInfo");
        // A many-to-many role is redirected to the owner's role toward the association class, and
        // that role must be one-to-many or many-to-one. Any role that does not end up as one of
        // those two types is rejected by the switch below.
        bool fromTargetToAssociationClass = targetRole.Association.Type == RunTimeAssociationType.Many_2_Many;
        IRunTimeRole targetToAssociationClassRole = fromTargetToAssociationClass
             ? DataVault.GetToAssociationClassRole(targetRole)
             : targetRole;
        switch (targetToAssociationClassRole.Association.Type)
        {
        case RunTimeAssociationType.One_2_Many:
        case RunTimeAssociationType.Many_2_One:
            break;
        default:
            throw new ArgumentException(null, nameof(targetRole));
        }
        IRunTimeClass associationClass = targetToAssociationClassRole.AssociationClassInfo.AssociationClass;
        ArgumentNullException.ThrowIfNull(associationClass, nameof(associationClass));
        // This association end drives both the query and ReadAssociationClassObjects, which uses
        // its association class info to find the source, target and index columns.
        IRunTimeAssociationEnd associationEnd = targetToAssociationClassRole.AssociationEnd;
        using var identifierBuffer  = new ManagedBag<CoreObjectIdentifier>(identityCollection.Count);
        using var groupedObjects    = GetGroupedIdentifiers(identityCollection);
        var associationClassCollection = new Dictionary<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>>(identityCollection.Count);
        // Same cache check as in FetchOneToManyObjects, but keyed on the association-class role's
        // member index, because that is where these collections are stored.
        using (this._lock.EnterRead())
        {
            foreach (KeyValuePair<short, ManagedBag<CoreObjectIdentifier>> keyValuePair in groupedObjects)
            {
                IRunTimeClass ownerClass;
                if(!this._modelManager.TryGetClass(keyValuePair.Key, out ownerClass))
                    throw new Exception($"Could not find owner class of type {keyValuePair.Key}.");
                var             member            = (IRunTimeRole)ownerClass.GetValidRunTimeClassifierMember(targetToAssociationClassRole);
                foreach (CoreObjectIdentifier ownerIdentifier in keyValuePair.Value)
                {
                    DataObjectCollection? dataObjectCollection = this.GetDataObjectCollection(ownerIdentifier, member.Index);
                    if (dataObjectCollection == null)
                    {
                        identifierBuffer.Add(ownerIdentifier);
                        dataObjectCollection = DataVault.CreateDataObjectCollectionByRole(member, 0);
                    }
                    associationClassCollection.Add(ownerIdentifier, new KeyValuePair<short, DataObjectCollection>(member.Index, dataObjectCollection));
                }
                keyValuePair.Value.Dispose();
            }
        }
        if (identifierBuffer.Count > 0)
        {
            using IReadonlyTransactionScope transactionScope = this.EnsureReadonlyTransactionScope();
            transactionScope.Open();
            QueryData? queryData;
            // Same rule as FetchOneToManyObjects: a single owner class with fewer than
            // MaxDirectFetchIdentifierCount owners uses the IN query with CID set to that class
            // id; anything else uses the virtual table.
            if (groupedObjects.Count == 1 && identifierBuffer.Count < DataVault.MaxDirectFetchIdentifierCount)
            {
                short key = groupedObjects.Keys.First();
                queryData = this._commandBuilder.BuildSelectAssociationClassObjectsUseIn(
                    associationClass,
                    associationEnd,
                    identifierBuffer,
                    loadType);
                try
                {
                    using (IQuery query = this.Schema.Database.CreateQuery(transactionScope, queryData.CommandText))
                    {
                        queryData.CreateParameter(query, "CID", key);
                        using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                        {
                            // Association class objects are created from these rows with the
                            // requested load type, and each one adds one pair to its owner's
                            // collection.
                            this.ReadAssociationClassObjects(associationClass, associationEnd, reader, associationClassCollection, loadType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw this.ExceptionHandler(ex);
                }
            }
            else
            {
                QueryManyData queryManyData =
                    this._commandBuilder.BuildSelectAssociationClassObjectsUseVirtTable(
                        associationClass,
                        associationEnd,
                        loadType);
                queryManyData.WhereData.Reader.SetData((object)identifierBuffer);
                try
                {
                    IDatabase database = this.Schema.Database;
                    database.CreateVirtualTable(transactionScope, queryManyData.WhereData.Table);
                    queryManyData.WhereData.Table.CreateBulkCopyQuery().Execute(transactionScope, (IDataReader)queryManyData.WhereData.Reader, CommandBehavior.SingleResult | CommandBehavior.KeyInfo);
                    using (IQuery query = database.CreateQuery(transactionScope, queryManyData.CommandText))
                    {
                        using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                        {
                            this.ReadAssociationClassObjects(associationClass, associationEnd, reader, associationClassCollection, loadType);
                        }
                        database.DropTable(transactionScope.Connection, transactionScope.Transaction, queryManyData.WhereData.Table);
                    }
                }
                catch (Exception ex)
                {
                    throw this.ExceptionHandler(ex);
                }
            }
            foreach (KeyValuePair<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> keyValuePair in associationClassCollection)
            {
                this.UpdateDataObjectCollection(keyValuePair.Key, keyValuePair.Value.Key, keyValuePair.Value.Value);
            }
            // Only the many-to-many case loads the far-end objects. The keys of each associated
            // collection's pairs are those associated identifiers; the association objects are
            // already cached by the read above.
            if (fromTargetToAssociationClass)
            {
                this.InnerFetchObjectsByIdentifiers(transactionScope, associationClassCollection.Values.Select(t => t.Value).OfType<BaseAssociatedDataObjectCollection>().SelectMany(t => t.AsKeyValuePairs().Select(q => q.Key.Identifier)), loadType);
            }
        }
        var result = new Dictionary<CoreObjectIdentifier, DataObjectCollection>(associationClassCollection.Count);
        foreach (KeyValuePair<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> keyValuePair in associationClassCollection)
        {
            DataObjectCollection dataObjectCollection = keyValuePair.Value.Value;
            result.Add(keyValuePair.Key, dataObjectCollection);
        }
        return result;
    }

    /// <summary>
    /// Returns a copy of the cached classifier set, so callers can walk it while another thread
    /// rebuilds the map. False means no cached all-instances list needs objects of this classifier.
    /// </summary>
    public bool TryGetAllInstanceClassifiers(IRunTimeClassifier classifier, out IReadOnlySet<IRunTimeClassifier>? classifiers)
    {
        lock (this._collectionsAllInstancesByType)
        {
            HashSet<IRunTimeClassifier>? cachedClassifiers;
            if (!this._collectionsAllInstancesByType.TryGetValue(classifier, out cachedClassifiers))
            {
                classifiers = null;
                return false;
            }
            classifiers = new HashSet<IRunTimeClassifier>(cachedClassifiers);
            return true;
        }
    }

    /// <summary>
    /// Same cache-or-fetch logic as InnerFetchObjectsByIdentifiers, except that cached entries are
    /// read directly rather than under _lock and no outer scope is passed, so each class fetch
    /// manages its own transaction scope. A class with nothing left to fetch returns an empty
    /// dictionary from FetchObjectsByIdentifiers without querying.
    /// </summary>
    public Dictionary<CoreObjectIdentifier, DataObject?> DirectFetchObjectsByIdentifiers(
        IEnumerable<CoreObjectIdentifier>       coreObjectIdentifiers,
        DataObjectLoadType                      loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        var resultCollection = new Dictionary<CoreObjectIdentifier, DataObject?>();
        using (ManagedDictionary<short, ManagedBag<CoreObjectIdentifier>> groupedIdentifiers = GetGroupedIdentifiers(coreObjectIdentifiers))
        {
            foreach (KeyValuePair<short, ManagedBag<CoreObjectIdentifier>> keyValuePair in groupedIdentifiers)
            {
                IRunTimeClass ownerClass;
                if (!this._modelManager.TryGetClass(keyValuePair.Key, out ownerClass))
                {
                    throw new Exception($"Could not find owner class of type {keyValuePair.Key}.");
                }
                using ManagedBag<IRunTimeClassifierMember> runTimeClassifierMembers     = this.GetMembersForFullLoad(loadType, ownerClass, forcedAttributes).ToManagedBag<IRunTimeClassifierMember>();
                using ManagedBag<CoreObjectIdentifier>     dataObjectIdentifierCollection = new ManagedBag<CoreObjectIdentifier>(keyValuePair.Value.Count);
                foreach (CoreObjectIdentifier identifier in keyValuePair.Value)
                {
                    DataObject? dataObject = this._dataObjectCache.Get(identifier);
                    // A cached object is reused only when every member required by the load type
                    // and forced attributes is loaded. A partly loaded object is fetched again,
                    // and the merge keeps its extra values.
                    if (dataObject != null && runTimeClassifierMembers.All(dataObject.IsLoadedValue))
                    {
                        resultCollection.Add(dataObject.Identifier, dataObject);
                    }
                    else
                        dataObjectIdentifierCollection.Add(identifier);
                }
                foreach (KeyValuePair<CoreObjectIdentifier, DataObject?> dataObject in this.FetchObjectsByIdentifiers(null, ownerClass, (IReadOnlyList<CoreObjectIdentifier>)dataObjectIdentifierCollection, loadType,
                    forcedAttributes))
                    resultCollection.TryAdd(dataObject.Key, dataObject.Value);
                keyValuePair.Value.Dispose();
            }
            return resultCollection;
        }
    }

    /// <summary>
    /// Builds a new DataObject from the current row and keeps the row's values over the cached
    /// ones. Values loaded only in the cached object are copied over. Example: the cached object
    /// has A and B loaded and the row loads B and C; the result has B and C from the row and A from
    /// the cache. The merged object replaces the cache entry and is added to the all-instances
    /// lists.
    /// </summary>
    private DataObject InnerCreateOrUpdateDataObject(
        IRunTimeClass               runTimeClass,
        int                         objectId,
        IDataRecord                 reader,
        DataObjectLoadType          loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        CoreObjectIdentifier identifier        = CoreObjectIdentifier.Create(runTimeClass.ShortClassId, objectId);
        // Each query feeding this method must return an ISPERMANENT column. Its value is converted
        // to the object's permanence flag.
        bool isPermanent = Convert.ToBoolean(reader["ISPERMANENT"]);
        var dataObject = new DataObject(objectId, runTimeClass, isPermanent);
        var fieldFiller = new DataObjectFiller(this.Driver, this._dataObjectMapper, forcedAttributes);
        fieldFiller.FillDataObject(dataObject, reader, loadType);
        // The merge and the replacement happen under one write lock, so no other merge can replace
        // the entry between TryGet and Reset.
        using (this._lock.EnterWrite())
        {
            DataObject? cachedObject;
            if (this._dataObjectCache.TryGet(identifier, out cachedObject))
            {
                foreach (var loadedValue in cachedObject!.LoadedValues)
                {
                    if (dataObject.IsLoadedValue(loadedValue.Key))
                        continue;
                    dataObject.SetValue(loadedValue.Key, loadedValue.Value);
                }
            }
            this._dataObjectCache.Reset(identifier, dataObject);
            this.AddToAllInstances(dataObject);
            return dataObject;
        }
    }

    /// <summary>
    /// Returns null both when the owner is not cached and when the role value is not loaded, so
    /// callers treat the two cases the same and query for it. Callers take _lock themselves where
    /// needed.
    /// </summary>
    private DataObjectCollection? GetDataObjectCollection(CoreObjectIdentifier ownerId, short index)
    {
        DataObject? dataObject;
        if (!this._dataObjectCache.TryGet(ownerId, out dataObject))
        {
            return null;
        }
        return !dataObject!.IsLoadedValue(index) ? null : (DataObjectCollection)dataObject!.GetValue(index);
    }

    /// <summary>
    /// Central batch loader. It groups identifiers by type id, serves fully loaded cached objects,
    /// and fetches the rest per class inside the given scope, or in per-call scopes when the scope
    /// is null. An unknown type id throws. Identifiers that are not found in the database, or that
    /// belong to abstract or non-persistent classes, are missing from the result.
    /// </summary>
    private Dictionary<CoreObjectIdentifier, DataObject?> InnerFetchObjectsByIdentifiers(
        IReadonlyTransactionScope?              transactionScope,
        IEnumerable<CoreObjectIdentifier>       coreObjectIdentifiers,
        DataObjectLoadType                      loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        var resultCollection = new Dictionary<CoreObjectIdentifier, DataObject?>();
        using (ManagedDictionary<short, ManagedBag<CoreObjectIdentifier>> groupedIdentifiers = GetGroupedIdentifiers(coreObjectIdentifiers))
        {
            foreach (KeyValuePair<short, ManagedBag<CoreObjectIdentifier>> keyValuePair in groupedIdentifiers)
            {
                IRunTimeClass ownerClass;
                if (!this._modelManager.TryGetClass(keyValuePair.Key, out ownerClass))
                {
                    throw new Exception($"Could not find owner class of type {keyValuePair.Key}.");
                }
                using ManagedBag<IRunTimeClassifierMember> runTimeClassifierMembers     = this.GetMembersForFullLoad(loadType, ownerClass, forcedAttributes).ToManagedBag<IRunTimeClassifierMember>();
                using ManagedBag<CoreObjectIdentifier>     dataObjectIdentifierCollection = new ManagedBag<CoreObjectIdentifier>(keyValuePair.Value.Count);
                // Only the cache scan holds the read lock. It is released before the database
                // fetch, because reading rows takes the write lock in
                // InnerCreateOrUpdateDataObject.
                using (this._lock.EnterRead())
                {
                    foreach (CoreObjectIdentifier identifier in keyValuePair.Value)
                    {
                        DataObject? dataObject = this._dataObjectCache.Get(identifier);
                        if (dataObject != null && runTimeClassifierMembers.All(dataObject.IsLoadedValue))
                            resultCollection.Add(dataObject.Identifier, dataObject);
                        else
                            dataObjectIdentifierCollection.Add(identifier);
                    }
                }
                // The database is queried for this class only when some identifiers were not
                // served from the cache.
                if (dataObjectIdentifierCollection.Count > 0)
                    foreach (KeyValuePair<CoreObjectIdentifier, DataObject?> objectsByIdentifier in this.FetchObjectsByIdentifiers(transactionScope, ownerClass,
                        (IReadOnlyList<CoreObjectIdentifier>)dataObjectIdentifierCollection, loadType, forcedAttributes))
                        resultCollection.TryAdd(objectsByIdentifier.Key, objectsByIdentifier.Value);
                keyValuePair.Value.Dispose();
            }
            return resultCollection;
        }
    }

    /// <summary>
    /// Collects all instance identifiers for a class from its implementors, reusing each
    /// implementor's cached list or reading the implementor's whole table. It stores each list and
    /// the combined list in _allInstancesCache, then loads the objects by identifier with the
    /// requested load type.
    /// </summary>
    private IEnumerable<DataObject> FetchAllInstancesByClass(
        IRunTimeClass               runTimeClass,
        DataObjectLoadType          loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        using IReadonlyTransactionScope transactionScope = this.EnsureReadonlyTransactionScope();
        transactionScope.Open();
        SimpleDataObjectCollection? cached;
        if (this._allInstancesCache.TryGet(runTimeClass, out cached))
        {
            return this.InnerFetchObjectsByIdentifiers(transactionScope, 
                cached!.Select(t=>t.Identifier), loadType, forcedAttributes).Values;
        }
        cached = new SimpleDataObjectCollection();
        foreach (IRunTimeClass implementor in runTimeClass.Implementors)
        {
            SimpleDataObjectCollection? subCached;
            if (this._allInstancesCache.TryGet(implementor, out subCached))
            {
                // Reuses the implementor's cached identifier list; no query is made for that
                // implementor.
                cached.AddRange(subCached!);
            }
            else
            {
                // Reads every row of the implementor's table. Abstract or non-persistent
                // implementors return an empty dictionary, so they contribute an empty list.
                var fetchedCollection = this.FetchAllObjects(implementor, loadType, forcedAttributes);
                subCached = new SimpleDataObjectCollection(fetchedCollection.Count);
                foreach (DataObject? dataObject in fetchedCollection.Values)
                {
                    subCached.Add(new CoreObjectIdentifierEx(dataObject!.Identifier, false));
                    this.AddToAllInstances(dataObject);
                }
                // Stores the implementor's list and rebuilds the classifier map before moving on,
                // so later implementors and callers see this list as cached.
                subCached = this._allInstancesCache.Set(implementor, subCached);
                this.CalculateAllInstancesCollectionsByType();
                cached.AddRange(subCached);
            }
        }
        // The combined list is stored under the requested class after its implementors' lists, and
        // the map is rebuilt again to include it.
        cached    = this._allInstancesCache.Set(runTimeClass, cached);
        this.CalculateAllInstancesCollectionsByType();
        return this.InnerFetchObjectsByIdentifiers(transactionScope, 
            cached!.Select(t=>t.Identifier), loadType, forcedAttributes).Values;

    }

    /// <summary>
    /// Full-table read for one concrete persistent class using its own transaction scope. Each row
    /// is merged into the object cache through ReadDataObjects.
    /// </summary>
    private IReadOnlyDictionary<CoreObjectIdentifier, DataObject?> FetchAllObjects(
        IRunTimeClass               cls,
        DataObjectLoadType          loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        var dictionary = new Dictionary<CoreObjectIdentifier, DataObject?>();
        if (cls.IsAbstract || !cls.IsPersistent)
            return dictionary;
        QueryData queryData = this._commandBuilder.BuildSelectObjects(cls, loadType);
        try
        {
            using IReadonlyTransactionScope    transactionScope = this.EnsureReadonlyTransactionScope();
            transactionScope.Open();
            using (IQuery query = this.Schema.Database.CreateQuery(transactionScope, queryData.CommandText))
            {
                using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                {
                    this.ReadDataObjects(reader, cls, loadType, dictionary, forcedAttributes);
                }
                return dictionary;
            }
        }
        catch (Exception ex)
        {
            throw this.ExceptionHandler(ex);
        }
    }

    /// <summary>
    /// Reads one class's objects by identifier. When transactionScope is null, this method creates,
    /// opens and disposes its own scope. A passed scope is used as it is; this method neither opens
    /// nor disposes it. The query form depends on the batch size compared with
    /// MaxDirectFetchIdentifierCount.
    /// </summary>
    private Dictionary<CoreObjectIdentifier, DataObject?> FetchObjectsByIdentifiers(
        IReadonlyTransactionScope?              transactionScope,
        IRunTimeClass                           cls,
        IReadOnlyList<CoreObjectIdentifier>     identityCollection,
        DataObjectLoadType                      loadType,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes = null)
    {
        var dictionary = new Dictionary<CoreObjectIdentifier, DataObject?>();
        if (cls.IsAbstract || !cls.IsPersistent || identityCollection.Count == 0)
            return dictionary;

        bool disposeTransactionScope = transactionScope == null;
        // Both branches below release the self-created scope in finally, so it is disposed even
        // when the query throws.
        IReadonlyTransactionScope activeTransactionScope = transactionScope ?? this.EnsureReadonlyTransactionScope();
        int count = identityCollection.Count;
        if (count < DataVault.MaxDirectFetchIdentifierCount)
        {
            if (count == 0)
                return dictionary;
            QueryData queryData = this._commandBuilder.BuildSelectObjectsByIdentifiersUseIn(cls, loadType, identityCollection);
            try
            {
                if (disposeTransactionScope)
                    activeTransactionScope.Open();
                try
                {
                    using IQuery query = this.Schema.Database.CreateQuery(activeTransactionScope, queryData.CommandText);
                    using IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo);
                    this.ReadDataObjects(reader, cls, loadType, dictionary, forcedAttributes);
                }
                finally
                {
                    if (disposeTransactionScope)
                        activeTransactionScope.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw this.ExceptionHandler(ex);
            }
        }
        else
        {
            QueryManyData queryData = this._commandBuilder.BuildSelectObjectsByIdentifiersUseVrtTable(cls, loadType);
            // The identifiers become the rows bulk-copied into the virtual table that the select
            // joins against.
            queryData.WhereData.Reader.SetData((object)identityCollection);
            try
            {
                if (disposeTransactionScope)
                    activeTransactionScope.Open();
                try
                {
                    IDatabase database = this.Schema.Database;
                    database.CreateVirtualTable(activeTransactionScope, queryData.WhereData.Table);
                    queryData.WhereData.Table.CreateBulkCopyQuery().Execute(activeTransactionScope, (IDataReader)queryData.WhereData.Reader, CommandBehavior.SingleResult | CommandBehavior.KeyInfo);
                    using IQuery query = database.CreateQuery(activeTransactionScope, (queryData).CommandText);
                    using (IDataReader reader = query.ExecuteReader(CommandBehavior.SingleResult | CommandBehavior.KeyInfo))
                    {
                        this.ReadDataObjects(reader, cls, loadType, dictionary, forcedAttributes);
                    }
                    // The temporary table is dropped in the same scope after the reader is
                    // disposed, before that scope's own disposal runs in finally.
                    database.DropTable(activeTransactionScope.Connection, activeTransactionScope.Transaction, queryData.WhereData.Table);
                }
                finally
                {
                    if (disposeTransactionScope)
                        activeTransactionScope.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw this.ExceptionHandler(ex);
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Reads the OID ordinal once and then turns each row into a merged, cached DataObject. Result
    /// entries are written with the indexer, so a repeated OID keeps the last row's object.
    /// </summary>
    private void ReadDataObjects(
        IDataReader reader,
        IRunTimeClass cls,
        DataObjectLoadType loadType,
        IDictionary<CoreObjectIdentifier, DataObject?> result,
        IReadOnlyCollection<IRunTimeAttribute>? forcedAttributes)
    {
        int ordinal = reader.GetOrdinal("OID");
        while (reader.Read())
        {
            int objectId = reader.GetInt32(ordinal);
            CoreObjectIdentifier identifier = CoreObjectIdentifier.Create(cls.ShortClassId, objectId);
            DataObject dataObject = this.InnerCreateOrUpdateDataObject(cls, objectId, reader, loadType, forcedAttributes);
            result![identifier] = dataObject;
        }
    }

    /// <summary>
    /// Every catch block throws what this returns; as written, that is the exception it receives,
    /// unchanged.
    /// </summary>
    private Exception ExceptionHandler(Exception exception)
    {
        return exception;
    }

    /// <summary>
    /// Drops empty identifiers, removes duplicates and groups by type id. Example: (5,1), (5,1),
    /// (7,3) and Empty give {5: [(5,1)], 7: [(7,3)]}. Callers dispose each group's bag and the
    /// dictionary.
    /// </summary>
    private static ManagedDictionary<short, ManagedBag<CoreObjectIdentifier>> GetGroupedIdentifiers(IEnumerable<CoreObjectIdentifier> identityCollection)
    {
        return identityCollection.
                                  Where<CoreObjectIdentifier>(t => !t.IsEmpty).
                                  Distinct()
                                  .GroupToManagedDictionary(t => t.TypeId, t=>t);
    }

    /// <summary>
    /// Turns each association class row into a cached association object and adds one pair to its
    /// owner's collection. The source end value selects the owner, the target end value gives the
    /// associated identifier, and the association object's identifier gives the second half of the
    /// pair. Each owner must already have an entry in result, or the dictionary lookup throws.
    /// </summary>
    private void ReadAssociationClassObjects(
        IRunTimeClass               associationClass,
        IRunTimeAssociationEnd      targetEnd,
        IDataReader                 reader,
        Dictionary<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> result,
        DataObjectLoadType          loadType)
    {
        int oidOrdinal = reader.GetOrdinal("OID");
        IRunTimeClassifierMember sourceEndMember = associationClass[targetEnd.AssociationClassInfo.SourceEnd.Name];
        IRunTimeClassifierMember targetEndMember = associationClass[targetEnd.AssociationClassInfo.TargetEnd.Name];
        bool isOrdered = targetEnd.IsOrdered;
        // The index column exists only for ordered ends. Its name is derived from the target end
        // so that it matches the column the query selects.
        int indexOrdinal = isOrdered ? reader.GetOrdinal(DerivedColumnNames.IndexColumnName(targetEnd.AssociationClassInfo.TargetEnd)) : -1;
        CoreObjectIdentifier left        = CoreObjectIdentifier.Empty;
        DataObjectCollection? collection = null;
        while (reader.Read())
        {
            int objectId = reader.GetInt32(oidOrdinal);
            DataObject associationClassDataObject = this.InnerCreateOrUpdateDataObject(associationClass, objectId, reader, loadType);
            CoreObjectIdentifier identifier = (CoreObjectIdentifier)associationClassDataObject.GetValue(sourceEndMember);
            if (!left.Equals(identifier))
                collection = result[identifier].Value;
            // Guards against a null collection stored for the owner before it is cast below.
            ArgumentNullException.ThrowIfNull(collection, nameof(collection));
            CoreObjectIdentifier associatedId = (CoreObjectIdentifier)associationClassDataObject.GetValue(targetEndMember);
            // An ordered end requires an OrderedAssociatedDataObjectCollection and places the pair
            // at the row's index. Other ends require an AssociatedDataObjectCollection.
            // CreateDataObjectCollectionByRole creates the matching type when the role's ordering
            // agrees with this end.
            if (isOrdered)
            {
                int index = this.Driver.ConvertToInt32(reader.GetValue(indexOrdinal));
                OrderedAssociatedDataObjectCollection orderedCollection = (OrderedAssociatedDataObjectCollection)collection!;
                CoreObjectIdentifierEx associateObject = new CoreObjectIdentifierEx(associatedId);
                CoreObjectIdentifierEx associationClassObject = new CoreObjectIdentifierEx(associationClassDataObject.Identifier);
                orderedCollection.Add(associateObject, associationClassObject, index);
            }
            else
                ((AssociatedDataObjectCollection)collection!).Add(new CoreObjectIdentifierEx(associatedId), new CoreObjectIdentifierEx(associationClassDataObject.Identifier));
        }
    }

    /// <summary>
    /// Reads the rows of an associated-objects query. Each row gives the owner through the aliased
    /// owner OID and CID columns, the associated object id in column 0, its class id in column 1
    /// and, for ordered roles, the position in column 2. Every owner a row names must have an entry
    /// in result, or the dictionary lookup throws.
    /// </summary>
    private void ReadAssociatedIdentifiers(IDataReader reader, Dictionary<CoreObjectIdentifier, KeyValuePair<short, DataObjectCollection>> result)
    {
        int ownerOidOrdinal = reader.GetOrdinal(DataObjectReader.OwnerOidAlias);
        int ownerCidOrdinal = reader.GetOrdinal(DataObjectReader.OwnerCidAlias);
        CoreObjectIdentifier left        = CoreObjectIdentifier.Empty;
        DataObjectCollection? dataObjectCollection = null;
        while (reader.Read())
        {
            int           ownerId    = reader.GetInt32(ownerOidOrdinal);
            CoreObjectIdentifier ownerIdentifier = CoreObjectIdentifier.Create(reader.GetInt16(ownerCidOrdinal), ownerId);
            if (!left.Equals(ownerIdentifier))
            {
                var ownerInfo = result[ownerIdentifier];
                dataObjectCollection = ownerInfo.Value;
            }
            int objectId = reader.GetInt32(0);
            // The class id column is read as a 32-bit integer and narrowed to the short type id
            // that CoreObjectIdentifier uses.
            var associatedIdentifier = CoreObjectIdentifier.Create((short)reader.GetInt32(1), objectId);
            // Ordered collections take the row's index, simple collections append, and any other
            // collection type ignores the row.
            switch (dataObjectCollection)
            {
            case OrderedDataObjectCollection orderedCollection:
                int index = this.Driver.ConvertToInt32(reader.GetValue(2));
                CoreObjectIdentifierEx associatedValue = new CoreObjectIdentifierEx(associatedIdentifier);
                orderedCollection.Add(index, associatedValue);
                continue;
            case SimpleDataObjectCollection simpleCollection:
                CoreObjectIdentifierEx identifierEx = new CoreObjectIdentifierEx(associatedIdentifier);
                simpleCollection.Add(identifierEx);
                continue;
            default:
                continue;
            }
        }
    }

    /// <summary>
    /// Rebuilds the map from each class to the cached lists that a new object of that class must
    /// join. For each cached classifier, the first loop collects its cached superclasses and
    /// superinterfaces. The second loop adds each cached class to its own set and to the set of
    /// every subclass, creating sets for subclasses with no list of their own. Example: only Animal
    /// is cached; Dog then maps to {Animal}, so a loaded Dog is added to Animal's list.
    /// </summary>
    private void CalculateAllInstancesCollectionsByType()
    {
        lock (this._collectionsAllInstancesByType)
        {
            using ManagedBag<IRunTimeClassifier> managedBag = new ManagedBag<IRunTimeClassifier>(this._allInstancesCache.Count);
            // Only classifiers whose cached list is not null take part; the set of participants is
            // fixed here before the map is built.
            foreach (KeyValuePair<IRunTimeClassifier, SimpleDataObjectCollection?> allObject in this._allInstancesCache.GetAllObjects())
            {
                if (allObject.Value != null)
                    managedBag.Add(allObject.Key);
            }
            var collectionsAllInstancesByType = new Dictionary<IRunTimeClassifier, HashSet<IRunTimeClassifier>>();
            HashSet<IRunTimeClassifier>? receivingClassifiers;
            foreach (IRunTimeClassifier classifier in managedBag)
            {
                var runTimeClassifierSet = new HashSet<IRunTimeClassifier>();
                if (collectionsAllInstancesByType.ContainsKey(classifier))
                    runTimeClassifierSet.Add(classifier);
                switch (classifier)
                {
                case IRunTimeClass runTimeClass:
                    foreach (var superClass in runTimeClass.AllSuperClasses
                                                           .Where(superClass => this._allInstancesCache.ContainsKey(superClass)))
                        runTimeClassifierSet.Add(superClass);
                    foreach (var superInterface in runTimeClass.AllSuperInterfaces
                                                               .Where(superInterface => this._allInstancesCache.ContainsKey(superInterface)))
                        runTimeClassifierSet.Add(superInterface);
                    break;
                case IRunTimeInterface runTimeInterface:
                    foreach (var superInterface in runTimeInterface.AllSuperInterfaces
                                                                   .Where(superInterface => this._allInstancesCache.ContainsKey(superInterface)))
                        runTimeClassifierSet.Add(superInterface);
                    break;
                }
                collectionsAllInstancesByType.Add(classifier, runTimeClassifierSet);
            }
            foreach (var cls in managedBag.OfType<IRunTimeClass>())
            {
                if (!collectionsAllInstancesByType.TryGetValue(cls, out receivingClassifiers))
                {
                    receivingClassifiers = new HashSet<IRunTimeClassifier>();
                    collectionsAllInstancesByType.Add(cls, receivingClassifiers);
                }
                receivingClassifiers.Add(cls);
                foreach (IRunTimeClass subClass in cls.AllSubClasses)
                {
                    if (!collectionsAllInstancesByType.TryGetValue(subClass, out receivingClassifiers))
                    {
                        receivingClassifiers = new HashSet<IRunTimeClassifier>();
                        collectionsAllInstancesByType.Add(subClass, receivingClassifiers);
                    }
                    receivingClassifiers.Add(cls);
                }
            }
            // The shared dictionary is cleared and refilled in place, inside the same lock, so
            // other code holding this lock never sees a half-built map.
            this._collectionsAllInstancesByType.Clear();
            foreach (var pair in collectionsAllInstancesByType)
                this._collectionsAllInstancesByType.Add(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// Adds the object's identifier to every cached list its class maps to, skipping lists that
    /// already contain it. A class with no map entry is ignored, so objects are added only to lists
    /// that the map has registered.
    /// </summary>
    private void AddToAllInstances(DataObject obj)
    {
        IRunTimeClass cls = obj.RunTimeClass!;
        lock (this._collectionsAllInstancesByType)
        {
            HashSet<IRunTimeClassifier>? runTimeClassifierSet;
            if (!this._collectionsAllInstancesByType.TryGetValue(cls, out runTimeClassifierSet))
                return;
            foreach (IRunTimeClassifier cachedClassifier in runTimeClassifierSet)
            {
                SimpleDataObjectCollection? dataObjectCollection;
                if (this._allInstancesCache.TryGet(cachedClassifier, out dataObjectCollection) && !dataObjectCollection!.Contains(new CoreObjectIdentifierEx(obj.Identifier, false)))
                    dataObjectCollection.Add(new CoreObjectIdentifierEx(obj.Identifier, false));
            }
        }
    }

    /// <summary>
    /// Removes the identifier from every cached list the classifier maps to. If the classifier has
    /// no map entry, nothing changes.
    /// </summary>
    private void RemoveFromAllInstances(IRunTimeClassifier classifier, CoreObjectIdentifier identifier)
    {
        lock (this._collectionsAllInstancesByType)
        {
            HashSet<IRunTimeClassifier>? runTimeClassifierSet;
            if (!this._collectionsAllInstancesByType.TryGetValue(classifier, out runTimeClassifierSet))
                return;
            foreach (IRunTimeClassifier cachedClassifier in runTimeClassifierSet)
            {
                SimpleDataObjectCollection? dataObjectCollection;
                if (this._allInstancesCache.TryGet(cachedClassifier, out dataObjectCollection))
                    dataObjectCollection!.Remove(new CoreObjectIdentifierEx(identifier, false));
            }
        }
    }

    /// <summary>
    /// Update paths change a new DataObject built from the cached one and then swap it in with
    /// Reset.
    /// </summary>
    private static DataObject CloneDataObject(DataObject dataObject)
    {
        return new DataObject(dataObject);
    }

    /// <summary>
    /// Used by UpdateDataObjectValues when canCreate allows a new cache entry. The object starts
    /// with only the values that the caller copies onto it.
    /// </summary>
    private static DataObject CreateDataObject(
        CoreObjectIdentifier             identifier,
        IRunTimeClass               runTimeClass,
        bool                        isPermanent)
    {
        return new DataObject(identifier, runTimeClass, isPermanent);
    }
}
