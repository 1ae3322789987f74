/*
 * Builds SQL command text and parameter descriptions for loading persistent objects, the objects
 * linked through a role, and association-class objects. Each public method gets a select builder
 * from a schema table or view and adds the columns a loaded object needs. It then narrows the rows
 * in one of two ways: an IN list of identifiers, or an inner join to a virtual OID/CID table that
 * is filled through a bulk-copy reader. CreateSelectObjectBuilder caches the column list per
 * class, table and load type in a dictionary shared by all callers under a lock. The
 * association-end helpers read derived column names from DerivedColumnNames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Search;
using Welletec.Polynom.Engine.Orm;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Orm.Exceptions;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

public class DataObjectCommandBuilder
{
    /// <summary>
    /// Source of tables, views, the SQL dialect and the database that creates virtual tables; every
    /// builder method resolves names through it.
    /// </summary>
    private ISchema _schema;
    private DerivedColumnNames _derivedColumnNames;
    /// <summary>
    /// Cache of selected columns keyed by class name, table name and load type, filled by
    /// CreateSelectObjectBuilder; guarded by locking on the dictionary itself.
    /// </summary>
    private readonly Dictionary<string, IReadOnlyCollection<ColumnInfo>> _columnInfos;

    public DataObjectCommandBuilder(ISchema schema, DerivedColumnNames derivedColumnNames)
    {
        _schema = schema;
        _derivedColumnNames = derivedColumnNames;
        _columnInfos = new Dictionary<string, IReadOnlyCollection<ColumnInfo>>();
    }

    /// <summary>
    /// Resolves a persistent name to a schema table and throws TableNotFoundException instead of
    /// returning null when the name is unknown.
    /// </summary>
    private ITable GetTable(string name)
    {
        if (!_schema.TryGetTable(name, out var table))
        {
            throw new TableNotFoundException(name);
        }

        return table;
    }

    /// <summary>
    /// Selects every row of the class's table with no filter; the QueryData carries only command
    /// text.
    /// </summary>
    public QueryData BuildSelectObjects(IRunTimeClass cls, DataObjectLoadType loadType)
    {
        QueryData result = new QueryData();

        ITable table = GetTable(cls.PersistentName);
        ISqlSelectBuilder select = CreateSelectObjectBuilder(cls, table, loadType);

        result.CommandText = select.ToCommandText();

        return result;
    }

    /// <summary>
    /// Restricts the object select to the given identifiers through an OID IN condition; each
    /// CoreObjectIdentifier is boxed whole into the value list.
    /// </summary>
    public QueryData BuildSelectObjectsByIdentifiersUseIn(IRunTimeClass cls, DataObjectLoadType loadType, IReadOnlyCollection<CoreObjectIdentifier> identifiers)
    {
        QueryData result = new QueryData();

        ITable table = GetTable(cls.PersistentName);
        ISqlSelectBuilder select = CreateSelectObjectBuilder(cls, table, loadType);

        var oidColumn = table.GetColumnInfo("OID");

        // The InList condition is added with no parameter name; its value list is assigned on the
        // next line.
        var condition = select.Where.ConditionTree.Add(LogicalOperator.And, oidColumn, ComparisonMethod.InList);
        condition.Value = identifiers.Select(t => (object)t).ToList();

        result.CommandText = select.ToCommandText();

        return result;
    }

    /// <summary>
    /// The identifiers are not passed here; callers stream them later through the returned
    /// WhereData reader into a virtual OID/CID table.
    /// </summary>
    public QueryManyData BuildSelectObjectsByIdentifiersUseVrtTable(IRunTimeClass cls, DataObjectLoadType loadType)
    {
        QueryManyData result = new QueryManyData();

        ITable table = GetTable(cls.PersistentName);
        ISqlSelectBuilder select = CreateSelectObjectBuilder(cls, table, loadType);

        // The virtual table has OID and CID columns, but only OID is registered as a parameter and
        // used in the join below.
        ITable vrtTable = _schema.Database.CreateVirtualTable("OID", "CID");
        var vrtColumnOid = vrtTable.GetColumnInfo("OID");
        result.AddParameter(vrtColumnOid);

        // An inner join drops every table row whose OID is absent from the virtual table, so it
        // acts as the identifier filter.
        var joinBuilder = select.Joins.Add(vrtTable, JoinType.Inner);
        joinBuilder.ConditionTree.Add(LogicalOperator.And, table.GetColumnInfo("OID"), ComparisonMethod.Equal, vrtColumnOid);

        result.WhereData = new BulkCopyQueryData(new IdsDataReader(vrtTable));
        result.CommandText = select.ToCommandText();

        return result;
    }

    /// <summary>
    /// Returns a fresh builder on every call, but the column list is computed once per key and
    /// replayed afterwards in the same order.
    /// </summary>
    private ISqlSelectBuilder CreateSelectObjectBuilder(IRunTimeClass cls, ITable table, DataObjectLoadType loadType)
    {
        var result = table.CreateSelectCommand();
        // Example: class "Order", table "ORDERS" and a load type of value 0 give the key
        // "Order_ORDERS_0"; a different load type gets its own entry because it changes which
        // attributes are fetched.
        string key = $"{cls.Name}_{table.Name}_{(byte)loadType}";


        // On a cache hit only the columns are replayed; the lock is released before the slow path,
        // which rebuilds the list and overwrites the same key.
        lock (_columnInfos)
        {
            if (_columnInfos.TryGetValue(key, out var columns))
            {
                foreach (var column in columns)
                {
                    result.AddColumn(column);
                }

                return result;
            }
        }

        // Unlike the next two columns, CID is built from the class's ShortClassId as an Int16
        // ColumnInfo rather than read from table.Columns.
        result.AddColumn(new ColumnInfo(_schema.Dialect, cls.ShortClassId, "CID", System.Data.DbType.Int16));
        result.AddColumn(table.Columns["OID"]);
        // These three columns come first on every uncached build, followed by any
        // association-class end columns.
        result.AddColumn(table.Columns["ISPERMANENT"]);

        AddAssociationColumn(result, table, cls);

        foreach (var member in cls.AllMembers)
        {
            // Derived and non-persistent members have no column in the table, so they are skipped
            // for both attributes and roles.
            if (member.IsDerived || !member.IsPersistent)
            {
                continue;
            }

            if (member is IRunTimeAttribute attribute)
            {
                // A full object load takes every persistent attribute; any other load type takes
                // only attributes marked IsAlwaysFetch.
                if (loadType == DataObjectLoadType.Object || attribute.IsAlwaysFetch)
                {
                    result.AddColumn(table.GetColumnInfo(attribute.PersistentName));
                }

                continue;
            }

            if (member is IRunTimeRole role)
            {
                // Only a single-valued, non-transient role of a plain association stores the linked
                // object's OID and CID in the owner's own table (as DataObjectStorage makes it);
                // multiple or other roles are loaded through the association queries below.
                if (!role.IsMultiple && !role.Association.IsTransient && role.Association.Type == RunTimeAssociationType.Association)
                {
                    // Each qualifying role adds its linked OID and CID columns, plus an index
                    // column when AddIndexColumn finds the association ordered.
                    result.AddColumn(table.GetColumnInfo(_derivedColumnNames.AssociationColumnNameOid(role)));
                    result.AddColumn(table.GetColumnInfo(_derivedColumnNames.AssociationColumnNameCid(role)));
                    AddIndexColumn(result, table, role.AssociationEnd);
                }
            }
        }

        lock (_columnInfos)
        {
            // Stores a copy of the builder's columns so later calls for the same key skip the
            // member scan.
            _columnInfos[key] = result.Columns.ToList();
        }

        return result;
    }

    /// <summary>
    /// Only for classes that are association classes: adds the OID, CID and optional index column
    /// of end A and then of end B, in that order.
    /// </summary>
    private void AddAssociationColumn(ISqlSelectBuilder select, ITable table, IRunTimeClass cls)
    {
        if (cls?.Association is null)
        {
            return;
        }

        select.AddColumn(table.Columns[_derivedColumnNames.AssociationColumnNameOid(cls.Association.EndA)]);
        select.AddColumn(table.Columns[_derivedColumnNames.AssociationColumnNameCid(cls.Association.EndA)]);
        AddIndexColumn(select, table, cls.Association.EndA);

        select.AddColumn(table.Columns[_derivedColumnNames.AssociationColumnNameOid(cls.Association.EndB)]);
        select.AddColumn(table.Columns[_derivedColumnNames.AssociationColumnNameCid(cls.Association.EndB)]);
        AddIndexColumn(select, table, cls.Association.EndB);
    }

    /// <summary>
    /// Adds nothing unless the chosen end is ordered; otherwise it adds the index column whose name
    /// DerivedColumnNames.IndexColumnName derives from that end's persistent name.
    /// </summary>
    private static void AddIndexColumn(ISqlSelectBuilder select, IColumnSource table, IRunTimeAssociationEnd end)
    {
        bool isOrdered;
        string indexColumnPersistentName;
        // Я так и не понял, почему не свойстве AssociationEnd.IsOrdered не возвращается значение из метамодели
        if (end.Association.AssociationClass is null)
        {
            isOrdered = end.OtherEnd.IsOrdered;
            indexColumnPersistentName = end.OtherEnd.PersistentName;
        }
        else
        {
            isOrdered = end.IsOrdered;
            indexColumnPersistentName = end.PersistentName;
        }
        if (isOrdered)
        {
            select.AddColumn(table.GetColumnInfo(DerivedColumnNames.IndexColumnName(indexColumnPersistentName)));
        }
    }

    /// <summary>
    /// Loads objects linked through a role for a batch of owners that is streamed into a virtual
    /// table, matching owners on both OID and CID.
    /// </summary>
    public QueryManyData BuildSelectAssociatedObjectsUseVirtTable(IRunTimeRole targetRole)
    {
        QueryManyData result = new QueryManyData();

        var select = BuildSelectAssociatedObjects(_schema, targetRole, _derivedColumnNames, out var ownerOidColumn, out var ownerCidColumn);
        ITable virtTable = _schema.Database.CreateVirtualTable("OID", "CID");
        var virtColumnOid = virtTable.GetColumnInfo("OID");
        result.AddParameter(virtColumnOid);
        var virtColumnCid = virtTable.GetColumnInfo("CID");
        result.AddParameter(virtColumnCid);
        var joinBuilder = select.Joins.Add(virtTable, JoinType.Inner);
        joinBuilder.ConditionTree.Add(LogicalOperator.And, ownerOidColumn, ComparisonMethod.Equal, virtColumnOid);
        joinBuilder.ConditionTree.Add(LogicalOperator.And, ownerCidColumn, ComparisonMethod.Equal, virtColumnCid);

        result.WhereData = new BulkCopyQueryData(new IdsDataReader(virtTable));
        result.CommandText = select.ToCommandText();

        return result;
    }

    private static ISqlSelectBuilder BuildSelectAssociatedObjects(ISchema schema, IRunTimeRole targetRole, DerivedColumnNames derivedColumnNames,
                                                            out ColumnInfo ownerOidColumn, out ColumnInfo ownerCidColumn)
    {
        var targetEnd = targetRole.AssociationEnd;

        // Only ends of plain associations whose kind is not OneToMany or ManyTolMany are accepted;
        // every other end raises ArgumentException.
        if (targetEnd.Association.AssociationClass is not null || targetEnd.Kind == MultiplicityKind.OneToMany || targetEnd.Kind == MultiplicityKind.ManyTolMany)
        {
            throw new ArgumentException(null, "targetEnd");
        }

        // A correlated role reads from the owner class's table; any other role reads from the
        // association's own table or view.
        string tableName = targetRole.IsCorrelates ? targetRole.Owner.PersistentName : targetEnd.Association.PersistentName;
        ISqlSelectBuilder selectBuilder;
        if (schema.TryGetTable(tableName, out var table))
        {
            selectBuilder = table.CreateSelectCommand();
            // From a table, the row's OID is exposed under the target end's association OID name,
            // and CID comes from the owner's ShortClassId; a view supplies both as stored columns.
            selectBuilder.AddColumn(new ColumnInfo(table.GetColumnInfo("OID"), derivedColumnNames.AssociationColumnNameOid(targetEnd)));
            selectBuilder.AddColumn(new ColumnInfo(table.Dialect, targetRole.Owner.ShortClassId, derivedColumnNames.AssociationColumnNameCid(targetEnd), System.Data.DbType.Int16));
        }
        else if (schema.TryGetView(tableName, out var view))
        {
            selectBuilder = view.CreateSelectCommand();
            selectBuilder.AddColumn(selectBuilder.From.Table.GetColumnInfo(derivedColumnNames.AssociationColumnNameOid(targetEnd)));
            selectBuilder.AddColumn(selectBuilder.From.Table.GetColumnInfo(derivedColumnNames.AssociationColumnNameCid(targetEnd)));
        }
        else
        {
            throw new TableNotFoundException(tableName);
        }

        if (targetEnd.IsOrdered)
        {
            // For an ordered target end, the index column is looked up through the opposite end;
            // AddIndexColumn then applies its own choice of end.
            AddIndexColumn(selectBuilder, selectBuilder.From.Table, targetEnd.OtherEnd);
        }
        string persistentOidName = derivedColumnNames.AssociationColumnNameOid(targetEnd.OtherEnd);
        string persistentCidName = derivedColumnNames.AssociationColumnNameCid(targetEnd.OtherEnd);
        ownerOidColumn = selectBuilder.From.Table.GetColumnInfo(persistentOidName);
        // The owner columns are aliased with DataObjectReader's owner aliases so the reader can
        // tell which owner each row belongs to.
        selectBuilder.AddColumn(ownerOidColumn, DataObjectReader.OwnerOidAlias);
        ownerCidColumn = selectBuilder.From.Table.GetColumnInfo(persistentCidName);
        selectBuilder.AddColumn(ownerCidColumn, DataObjectReader.OwnerCidAlias);

        // Sorting by owner OID and CID keeps each owner's linked rows contiguous in the result.
        selectBuilder.OrderBy.AddColumn(ownerOidColumn);
        selectBuilder.OrderBy.AddColumn(ownerCidColumn);

        return selectBuilder;
    }

    public QueryData BuildSelectAssociatedObjectsUseIn(IRunTimeRole targetRole, IReadOnlyCollection<CoreObjectIdentifier> identityCollection)
    {
        QueryData result = new QueryData();

        var select = BuildSelectAssociatedObjects(_schema, targetRole, _derivedColumnNames, out var ownerOidColumn, out var ownerCidColumn);
        // The IN list carries only ObjectId values, while CID is compared with one "CID"
        // parameter, so one command serves owners that share a single class id.
        select.Where.ConditionTree.Add(LogicalOperator.And, ownerOidColumn, ComparisonMethod.InList, "OID").Value = identityCollection.Select(t => (object)t.ObjectId).ToList();
        select.Where.ConditionTree.Add(LogicalOperator.And, ownerCidColumn, ComparisonMethod.Equal, "CID");
        result.AddParameter("CID", System.Data.DbType.Int16);

        result.CommandText = select.ToCommandText();

        return result;
    }

    private ISqlSelectBuilder BuildSelectAssociationClass(IRunTimeClass associationClass, IRunTimeAssociationEnd targetEnd, DataObjectLoadType loadType,
        out ColumnInfo ownerOidColumn, out ColumnInfo ownerCidColumn)
    {
        // The association-class rows are loaded like ordinary objects, with the same cached column
        // set, and are then keyed by the source end's OID and CID.
        ITable table = GetTable(associationClass.PersistentName);
        var builder = CreateSelectObjectBuilder(associationClass, table, loadType);

        // The owner columns come from the association class info's SourceEnd, not from targetEnd
        // itself.
        string persistentOidName = _derivedColumnNames.AssociationColumnNameOid(targetEnd.AssociationClassInfo.SourceEnd);
        ownerOidColumn = table.GetColumnInfo(persistentOidName);
        string persistentCidName = _derivedColumnNames.AssociationColumnNameCid(targetEnd.AssociationClassInfo.SourceEnd);
        ownerCidColumn = table.GetColumnInfo(persistentCidName);

        builder.OrderBy.AddColumn(ownerOidColumn);
        builder.OrderBy.AddColumn(ownerCidColumn);

        return builder;
    }

    public QueryData BuildSelectAssociationClassObjectsUseIn(IRunTimeClass associationClass, IRunTimeAssociationEnd targetEnd, IReadOnlyCollection<CoreObjectIdentifier> identifiers, DataObjectLoadType loadType)
    {
        QueryData result = new QueryData();

        var select = BuildSelectAssociationClass(associationClass, targetEnd, loadType, out var ownerOidColumn, out var ownerCidColumn);

        // The whole identifiers are boxed into the IN list while CID is again a single parameter
        // supplied at execution.
        select.Where.ConditionTree.Add(LogicalOperator.And, ownerOidColumn, ComparisonMethod.InList).Value = identifiers.Select(t => (object)t).ToList();
        select.Where.ConditionTree.Add(LogicalOperator.And, ownerCidColumn, ComparisonMethod.Equal, "CID");
        result.AddParameter("CID", System.Data.DbType.Int16);

        result.CommandText = select.ToCommandText();

        return result;
    }

    public QueryManyData BuildSelectAssociationClassObjectsUseVirtTable(IRunTimeClass associationClass, IRunTimeAssociationEnd targetEnd, DataObjectLoadType loadType)
    {
        QueryManyData result = new QueryManyData();

        var select = BuildSelectAssociationClass(associationClass, targetEnd, loadType, out var ownerOidColumn, out var ownerCidColumn);

        ITable virtTable = _schema.Database.CreateVirtualTable("OID", "CID");
        var vrtOid = virtTable.GetColumnInfo("OID");
        result.AddParameter(vrtOid);
        var vrtCid = virtTable.GetColumnInfo("CID");
        result.AddParameter(vrtCid);

        // Both owner columns must match a virtual-table row, so an OID paired with a different CID
        // is excluded.
        var joinBuilder = select.Joins.Add(virtTable, JoinType.Inner);
        joinBuilder.ConditionTree.Add(LogicalOperator.And, ownerOidColumn, ComparisonMethod.Equal, vrtOid);
        joinBuilder.ConditionTree.Add(LogicalOperator.And, ownerCidColumn, ComparisonMethod.Equal, vrtCid);

        // WhereData wraps an IdsDataReader over the virtual table so the caller can bulk-copy the
        // owner identifiers before the command runs.
        result.WhereData = new BulkCopyQueryData(new IdsDataReader(virtTable));
        result.CommandText = select.ToCommandText();

        return result;
    }
}
