/*
 * Builds a database schema of tables, columns, indexes and views from the runtime model held by a
 * model manager. FillSchema walks every model's package tree twice. The first pass creates a table
 * for each concrete persistent class, with its primary key, an ISPERMANENT system column,
 * attribute and association-end columns, and indexes. The second pass builds one view per
 * qualifying association by selecting from the tables of the first pass, so it has to run after
 * that pass. OID and CID column names come from the injected DerivedColumnNames; index column
 * names come from its static helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Welletec.Polynom.Engine.Orm.Enums;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.DataLayer;

public class DataObjectStorage
{
    /// <summary>
    /// Supplies the OID and CID column names for association ends and roles; index column names use
    /// the static DerivedColumnNames.IndexColumnName instead.
    /// </summary>
    private DerivedColumnNames _derivedColumnNames;

    public DataObjectStorage(DerivedColumnNames derivedColumnNames)
    {
        _derivedColumnNames = derivedColumnNames;
    }

    public void FillSchema(
        ISchema schema,
        IRunTimeModelManager modelManager)
    {
        // Every table has to exist before the association pass, because CreateView finds
        // implementor tables through schema.TryGetTable and skips those it cannot find.
        foreach (IRunTimeModel model in modelManager.Models)
            HandlingPackageForTable(schema, model);

        foreach (IRunTimeModel model in modelManager.Models)
            HandlingPackageForAssociation(schema, model);
    }

    private string AssociationColumnNameOid(IRunTimeClassifierMember member)
    {
        return _derivedColumnNames.AssociationColumnNameOid(member.PersistentName);
    }

    private string AssociationColumnNameCid(IRunTimeClassifierMember member)
    {
        return _derivedColumnNames.AssociationColumnNameCid(member.PersistentName);
    }

    private string AssociationColumnNameCid(IRunTimeAssociationEnd member)
    {
        return _derivedColumnNames.AssociationColumnNameCid(member.PersistentName);
    }

    private string AssociationColumnNameOid(IRunTimeAssociationEnd member)
    {
        return _derivedColumnNames.AssociationColumnNameOid(member.PersistentName);
    }

    public string IndexColumnName(IRunTimeClassifierMember member)
    {
        // The persistent name is upper-cased before the index column name is derived from it.
        return DerivedColumnNames.IndexColumnName(member.PersistentName.ToUpper());
    }

    private string IndexColumnName(IRunTimeAssociationEnd member)
    {
        return DerivedColumnNames.IndexColumnName(member.PersistentName.ToUpper());
    }

    /// <summary>
    /// Returns a three-slot array of OID (Int32), CID (Int16) and, for ordered ends, a system Int32
    /// index column. Slot 2 stays null when the end is not ordered. HandlingClass ignores the
    /// result, while CreateColumnAssociationClass uses slots 0 and 1.
    /// </summary>
    private IColumn[] CreateAssociationEndColumn(ITable table, IRunTimeAssociationEnd end)
    {
        try
        {
            var array = new IColumn[3];

            IColumn oidColumn = table.CreateColumn(AssociationColumnNameOid(end));
            oidColumn.Type = System.Data.DbType.Int32;
            array[0] = oidColumn;

            IColumn cidColumn = table.CreateColumn(AssociationColumnNameCid(end));
            cidColumn.Type = System.Data.DbType.Int16;
            array[1] = cidColumn;

            bool isOrdered;
            string name;
            // Without an association class, the ordering flag and the index column name come from
            // the opposite end. With an association class, they come from this end.
            if (end.Association.AssociationClass == null)
            {
                isOrdered = end.OtherEnd.IsOrdered;
                name = end.OtherEnd.PersistentName;
            }
            else
            {
                isOrdered = end.IsOrdered;
                name = end.PersistentName;
            }

            if (isOrdered)
            {
                IColumn indexColumn = table.CreateColumn(DerivedColumnNames.IndexColumnName(name));
                indexColumn.Type = System.Data.DbType.Int32;
                indexColumn.IsSystem = true;
                array[2] = indexColumn;
            }

            return array;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception with the same message, and the original
            // becomes the inner exception.
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// Only the first index marked primary is used. When there is none, the table gets no primary
    /// key and the list is left unchanged.
    /// </summary>
    private static void CreateIdentityColumns(
        ITable table,
        IRunTimeClass cls,
        IList<IRunTimeIndex> indexes)
    {
        try
        {
            IRunTimeIndex runTimeIndex = cls.Indexes.FirstOrDefault(t => t.IsPrimary);
            if (runTimeIndex is null)
                return;

            // Recording the primary index here keeps CreateCustomIndexes from building it a second
            // time, because HandlingClass removes recorded indexes with Except.
            indexes.Add(runTimeIndex);

            // Every member of the primary index must be a primitive attribute. Any other member
            // makes Cast throw, and that error is rewrapped below.
            var columns = runTimeIndex.Members
                .Cast<IRunTimePrimitiveAttribute>()
                .Select(member => CreatePrimitiveColumn(table, member.PersistentName, member.DataType, member.PersistentDataSize))
                .ToList();

            table.CreatePrimaryKey(columns).IsClustered = runTimeIndex.IsClustered;
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// Maps a runtime primitive type to a DbType. Length is set only for String (the given length),
    /// both Binary kinds (the dialect's blob maximum) and StringLarge (the dialect's clob maximum).
    /// Any type not listed, such as EnumValue, leaves the column type unset.
    /// </summary>
    private static IColumn CreatePrimitiveColumn(ITable table, string name, RunTimePrimitiveDataType type, int length)
    {
        IColumn column = table.CreateColumn(name);

        switch (type)
        {
            case RunTimePrimitiveDataType.Guid:
                column.Type = System.Data.DbType.Guid;
                break;
            case RunTimePrimitiveDataType.Boolean:
                column.Type = System.Data.DbType.Boolean;
                break;
            case RunTimePrimitiveDataType.Integer:
                column.Type = System.Data.DbType.Int32;
                break;
            case RunTimePrimitiveDataType.Long:
                column.Type = System.Data.DbType.Int64;
                break;
            case RunTimePrimitiveDataType.Double:
                column.Type = System.Data.DbType.Double;
                break;
            case RunTimePrimitiveDataType.String:
                column.Type = System.Data.DbType.String;
                column.Length = length;
                break;
            case RunTimePrimitiveDataType.DateTime:
                column.Type = System.Data.DbType.DateTime2;
                break;
            case RunTimePrimitiveDataType.BinaryLarge:
                column.Type = System.Data.DbType.Binary;
                column.Length = table.Dialect.MaxSizeForBlob;
                break;
            case RunTimePrimitiveDataType.Binary:
                column.Type = System.Data.DbType.Binary;
                column.Length = table.Dialect.MaxSizeForBlob;
                break;
            case RunTimePrimitiveDataType.StringLarge:
                column.Type = System.Data.DbType.String;
                column.Length = table.Dialect.MaxSizeForClob;
                break;
        }

        return column;
    }

    private static void HandlingAttribute(
        IRunTimeAttribute attr,
        ITable table)
    {
        // Enumerated attributes are stored as Int32 columns. The length argument of 4 has no
        // effect, because the Integer case never sets Length.
        if (attr is IRunTimeEnumeratedAttribute)
        {
            CreatePrimitiveColumn(table, attr.PersistentName, RunTimePrimitiveDataType.Integer, length: 4);
            return;
        }

        if (attr is not IRunTimePrimitiveAttribute primitiveAttr)
            return;

        // A primitive attribute gets a column only if it is persistent, derived is false, and its
        // type is not EnumValue. Other attribute kinds are ignored.
        if (primitiveAttr.IsPersistent
            && primitiveAttr.DataType != RunTimePrimitiveDataType.EnumValue
            && primitiveAttr.IsDerived is false)
        {
            CreatePrimitiveColumn(table, attr.PersistentName, primitiveAttr.DataType, primitiveAttr.PersistentDataSize);
        }
    }

    /// <summary>
    /// Adds the OID and then the CID column of each index member, in member order, to a new table
    /// index. It looks up columns by derived name, so those columns must already exist on the
    /// table. The runtime index is recorded so it is excluded from the custom index pass.
    /// </summary>
    private void CreateDbIndexForRole(
        ITable table,
        IRunTimeIndex runTimeIndex,
        IList<IRunTimeIndex> indexes)
    {
        IIndex index = table.CreateIndex();

        foreach (IRunTimeClassifierMember member in runTimeIndex.Members)
        {
            IColumn oidColumn = table.Columns[AssociationColumnNameOid(member)];
            index.AddColumn(oidColumn);

            IColumn cidColumn = table.Columns[AssociationColumnNameCid(member)];
            index.AddColumn(cidColumn);
        }

        index.IsUnique = runTimeIndex.IsUnique;
        index.IsClustered = runTimeIndex.IsClustered;
        index.Compression = TypeIndexCompression.PrefixCompression;
        indexes.Add(runTimeIndex);
    }

    /// <summary>
    /// An association-class table holds both association ends as non-nullable OID/CID pairs. It
    /// gets one composite index over EndA and EndB, then a second index over EndB alone.
    /// </summary>
    private void CreateColumnAssociationClass(
        IRunTimeClass cls,
        ITable table,
        IList<IRunTimeIndex> indexes)
    {
        IColumn[] endAColumns = CreateAssociationEndColumn(table, cls.Association.EndA);
        endAColumns[0].Nullable = false;
        endAColumns[1].Nullable = false;

        IColumn[] endBColumns = CreateAssociationEndColumn(table, cls.Association.EndB);
        endBColumns[0].Nullable = false;
        endBColumns[1].Nullable = false;

        IRunTimeIndex endsIndex = cls.GetIndex(cls[cls.Association.EndA.Name], cls[cls.Association.EndB.Name]);
        CreateDbIndexForRole(table, endsIndex, indexes);

        IRunTimeIndex endBIndex = cls.GetIndex(cls[cls.Association.EndB.Name]);
        CreateDbIndexForRole(table, endBIndex, indexes);
    }

    private void HandlingClass(ISchema schema, IRunTimeClass cls)
    {
        ArgumentNullException.ThrowIfNull(schema);

        // Abstract or non-persistent classes get no table.
        if (cls.IsAbstract || cls.IsPersistent is false)
            return;

        // Создаем таблицу
        ITable table = schema.CreateTable(cls.PersistentName);

        // Создаем колонки первичного ключа
        var identityColumnIndex = new List<IRunTimeIndex>();
        CreateIdentityColumns(table, cls, identityColumnIndex);

        // boolean признак, является ли объект постоянным или временным
        IColumn isPermanentColumn = table.CreateColumn("ISPERMANENT");
        isPermanentColumn.Type = System.Data.DbType.Boolean;
        isPermanentColumn.IsSystem = true;

        var groupIndexes = new Dictionary<int, GroupIndexData>();
        var listOfRoles = new List<IRunTimeRole>();

        foreach (IRunTimeClassifierMember member in cls.AllMembers)
        {
            switch (member)
            {
                // A primitive attribute of type EnumValue skips this case. It is handled by the
                // enumerated case if it matches that type, otherwise by the generic attribute
                // case, which only traces an error.
                case IRunTimePrimitiveAttribute primitiveAttr when primitiveAttr.DataType != RunTimePrimitiveDataType.EnumValue:
                    HandlingAttribute(primitiveAttr, table);
                    break;

                case IRunTimeEnumeratedAttribute enumeratedAttr:
                    HandlingAttribute(enumeratedAttr, table);
                    break;

                case IRunTimeAttribute attr:
                    Trace.TraceError("Тип члена {0} не определен.", attr.Name);
                    break;

                // Only single-valued roles of plain, non-transient associations store their
                // reference as columns on this table. Those roles are collected so that their
                // required indexes are built after all columns exist.
                case IRunTimeRole role:
                    if (role.IsMultiple is false
                        && role.Association.IsTransient is false
                        && role.Association.Type == RunTimeAssociationType.Association)
                    {
                        CreateAssociationEndColumn(table, role.AssociationEnd);
                        listOfRoles.Add(role);
                    }
                    break;
            }

            // Indexed members of any kind, roles included, are also entered into the group index
            // data keyed by their index group.
            if (member.PersistentIsIndexed)
                AddGroupIndexData(ref groupIndexes, member);
        }


        // Для классов ассоциаций
        if (cls.IsAssociation)
            CreateColumnAssociationClass(cls, table, identityColumnIndex);

        // Создаем обязательные для классов индексы
        IEnumerable<IRunTimeIndex> runTimeIndices = from role in listOfRoles
            select cls.GetIndex(role);
        // Each collected role has its index taken from the class and built over its OID/CID
        // columns, and that index is then recorded as handled.
        foreach (IRunTimeIndex runTimeIndex in runTimeIndices)
            CreateDbIndexForRole(table, runTimeIndex, identityColumnIndex);

        // Создаем все остальные индексы
        CreateCustomIndexes(table, cls.Indexes.Except(identityColumnIndex).ToList());
    }


    /// <summary>
    /// Builds every index not yet handled, marked as custom. A role member contributes its OID and
    /// CID columns; any other member contributes the column with its persistent name. A missing
    /// column fails at the Columns lookup.
    /// </summary>
    private void CreateCustomIndexes(ITable table, IReadOnlyCollection<IRunTimeIndex> indexes)
    {
        foreach (IRunTimeIndex index in indexes)
        {
            var columns = new List<IColumn>();
            foreach (IRunTimeClassifierMember member in index.Members)
            {
                if (member is IRunTimeRole role)
                {
                    columns.Add(table.Columns[AssociationColumnNameOid(role)]);
                    columns.Add(table.Columns[AssociationColumnNameCid(role)]);
                }
                else
                {
                    columns.Add(table.Columns[member.PersistentName]);
                }
            }

            IIndex tableIndex = table.CreateIndex(columns);
            tableIndex.IsUnique = index.IsUnique;
            tableIndex.IsClustered = index.IsClustered;
            tableIndex.IsCustom = true;
            tableIndex.Compression = TypeIndexCompression.PrefixCompression;
        }
    }

    /// <summary>
    /// Views are made only for plain associations without an association class where at least one
    /// end is multiple. If both ends are multiple, EndA is treated as the many end.
    /// </summary>
    private void CreateView(ISchema schema, IRunTimeAssociation? association)
    {
        if (association is null
            || association.Type != RunTimeAssociationType.Association
            || association.AssociationClass != null
            || (!association.EndA.IsMultiple && !association.EndB.IsMultiple))
            return;

        IRunTimeClassifier? manyEndClassifier;
        IRunTimeAssociationEnd manyEnd, otherEnd;
        if (association.EndA.IsMultiple)
        {
            manyEnd = association.EndA;
            otherEnd = manyEnd.OtherEnd;
            manyEndClassifier = manyEnd.Classifier;
        }
        else
        {
            manyEnd = association.EndB;
            otherEnd = manyEnd.OtherEnd;
            manyEndClassifier = manyEnd.Classifier;
        }

        ISqlSelectBuilder sqlSelect = null;
        IView view = schema.CreateView(association.PersistentName);
        // Each implementor of the many end's classifier that has a table contributes one select.
        // If no implementor has a table, the view is created but never given a select statement.
        foreach (IRunTimeClass implementor in manyEndClassifier.Implementors)
        {
            if (!schema.TryGetTable(implementor.PersistentName, out ITable implementorTable))
                continue;

            ISqlSelectBuilder implementorSelect = implementorTable.CreateSelectCommand();

            // The implementor's OID column is renamed to the many end's OID name. Its CID is
            // emitted as the constant ShortClassId, because the table stores no class id for its
            // own rows.
            ColumnInfo columnInfo = implementorTable.GetColumnInfo("OID");
            columnInfo = new ColumnInfo(columnInfo, AssociationColumnNameOid(manyEnd));
            implementorSelect.AddColumn(columnInfo);
            implementorSelect.AddValueColumn(implementor.ShortClassId, AssociationColumnNameCid(manyEnd), System.Data.DbType.Int16);

            columnInfo = implementorTable.GetColumnInfo(AssociationColumnNameOid(otherEnd));
            implementorSelect.AddColumn(columnInfo);
            columnInfo = implementorTable.GetColumnInfo(AssociationColumnNameCid(otherEnd));
            implementorSelect.AddColumn(columnInfo);

            if (manyEnd.IsOrdered)
            {
                columnInfo = implementorTable.GetColumnInfo(IndexColumnName(manyEnd));
                implementorSelect.AddColumn(columnInfo);
            }

            // Selects are chained left to right. For implementors A, B and C the result is
            // UnionAll(UnionAll(A, B), C), with the first select used as it is.
            if (sqlSelect != null)
                sqlSelect = schema.CreateSqlSelectGroupBuilder(SelectGroupType.UnionAll, sqlSelect, implementorSelect, all: false);
            else
                sqlSelect = implementorSelect;
        }

        if (sqlSelect != null)
            view.SetSelectStatement(sqlSelect);
    }

    private void HandlingAssociation(ISchema schema, IRunTimeAssociation association)
    {
        CreateView(schema, association);
    }

    /// <summary>
    /// Handling a package for the table.
    /// </summary>
    /// <param name="schema"> The schema. </param>
    /// <param name="package"> The package. </param>
    private void HandlingPackageForTable(ISchema schema, IRunTimePackage package)
    {
        // A null package is skipped. A failing class is written to the console and rethrown, and
        // each recursion level then wraps it in another Exception with the same message.
        try
        {
            if (package is null)
                return;

            foreach (IRunTimeClass cls in package.Classes)
            {
                try
                {
                    HandlingClass(schema, cls);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            }

            foreach (IRunTimePackage subPackage in package.Packages)
                HandlingPackageForTable(schema, subPackage);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    private void HandlingPackageForAssociation(ISchema schema, IRunTimePackage package)
    {
        try
        {
            if (package is null)
                return;

            foreach (IRunTimeAssociation association in package.Associations)
                HandlingAssociation(schema, association);

            foreach (IRunTimePackage subPackage in package.Packages)
                HandlingPackageForAssociation(schema, subPackage);
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message, ex);
        }
    }

    /// <summary>
    /// Добавление данных для создания колонок индексов.
    /// </summary>
    /// <param name="dictionary">Индексы.</param>
    /// <param name="classifierMember">Член класса.</param>
    private void AddGroupIndexData(
        ref Dictionary<int, GroupIndexData> dictionary,
        IRunTimeClassifierMember classifierMember)
    {
        // For a role, the column name is the derived OID name. For any other member, it is the
        // persistent name.
        bool isAssoc = classifierMember is IRunTimeRole;
        string name = isAssoc ? _derivedColumnNames.AssociationColumnNameOid(classifierMember.PersistentName) : classifierMember.PersistentName;
        int persistentIndexGroup = classifierMember.PersistentIndexGroup;
        int persistentIndexGroupPosition = classifierMember.PersistentIndexGroupPosition;
        bool persistentIsUnique = classifierMember.PersistentIsUnique;

        // The group's uniqueness flag comes from the first member added for that group; later
        // members do not change it.
        if (!dictionary.TryGetValue(persistentIndexGroup, out GroupIndexData groupIndexData))
        {
            groupIndexData = new GroupIndexData(persistentIsUnique);
            dictionary.Add(persistentIndexGroup, groupIndexData);
        }

        // Each member owns two sorted slots, 2×position and 2×position+1. A role at position 1
        // fills key 2 with OID and key 3 with CID; a plain attribute at position 2 fills only key
        // 4. Hash attributes take keys 2×position+i, so three of them at position 0 use keys 0–2.
        // A member at position 1 would then reuse key 2, and SortedDictionary.Add throws on a
        // repeated key.
        if (classifierMember is IRunTimeAttribute { HasHashAttributes: true } primitiveAttribute)
        {
            for (var i = 0; i < primitiveAttribute.HashAttributes.Count; i++)
            {
                IRunTimeAttribute attr = primitiveAttribute.HashAttributes[i];
                groupIndexData.Columns.Add(2 * persistentIndexGroupPosition + i, attr.PersistentName);
            }
        }
        else
        {
            groupIndexData.Columns.Add(2 * persistentIndexGroupPosition, name);
        }

        if (!isAssoc)
            return;

        name = _derivedColumnNames.AssociationColumnNameCid(classifierMember.PersistentName);
        groupIndexData.Columns.Add(2 * persistentIndexGroupPosition + 1, name);
    }


    /// <summary>
    /// A readonly struct whose Columns holds a reference to a dictionary. The copy returned by
    /// TryGetValue therefore shares its dictionary with the stored value, so columns added through
    /// the copy are seen in the stored entry.
    /// </summary>
    private readonly struct GroupIndexData
    {
        public GroupIndexData(bool isUnique)
        {
            IsUnique = isUnique;
            Columns = new SortedDictionary<int, string>();
        }

        public bool IsUnique { get; }

        public SortedDictionary<int, string> Columns { get; }
    }
}
