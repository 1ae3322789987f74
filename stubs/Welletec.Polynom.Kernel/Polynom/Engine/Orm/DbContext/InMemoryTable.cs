// Stand-in for the catalogue engine: a table of the in-memory database: its columns, indexes and rows. Not the real engine.
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// A table held in memory: its columns, its indexes and its rows (one value per column, in column order).
/// </summary>
public class InMemoryTable : ITable
{
    private readonly InMemoryDatabase _database;
    private readonly List<IIndex> _indexes = new();
    private readonly List<object[]> _rows = new();

    public InMemoryTable(InMemoryDatabase database, string name)
    {
        _database = database;
        Name = name;
    }

    public string Name { get; }

    public ISqlDialect Dialect => _database.Dialect;

    public ColumnCollection Columns { get; } = new();

    public IReadOnlyList<IIndex> Indexes => _indexes;

    public IColumn CreateColumn(string name)
    {
        var column = new InMemoryColumn(this, name);
        Columns.Add(column);
        return column;
    }

    public IIndex CreatePrimaryKey(IEnumerable<IColumn> columns)
    {
        var index = CreateIndex(columns);
        index.IsUnique = true;
        return index;
    }

    public IIndex CreateIndex()
    {
        return CreateIndex([]);
    }

    public IIndex CreateIndex(IEnumerable<IColumn> columns)
    {
        var index = new InMemoryIndex();
        foreach (var column in columns)
        {
            index.AddColumn(column);
        }

        _indexes.Add(index);
        return index;
    }

    public ColumnInfo GetColumnInfo(string name)
    {
        var column = Columns[name];
        return new ColumnInfo(this, column.Name, column.Type);
    }

    public ISqlSelectBuilder CreateSelectCommand()
    {
        return new SqlSelectBuilder(_database, this);
    }

    public IBulkCopyQuery CreateBulkCopyQuery()
    {
        return new BulkCopyQuery(this);
    }

    /// <summary> A reader over a copy of the rows. </summary>
    internal RowsDataReader Read()
    {
        lock (_rows)
        {
            return new RowsDataReader(Columns.Select(t => t.Name).ToList(), _rows.ToList());
        }
    }

    internal void Clear()
    {
        lock (_rows)
        {
            _rows.Clear();
        }
    }

    private void Add(object[] row)
    {
        lock (_rows)
        {
            _rows.Add(row);
        }
    }

    private sealed class BulkCopyQuery(InMemoryTable table) : IBulkCopyQuery
    {
        public void Execute(IReadonlyTransactionScope transactionScope, IDataReader reader, CommandBehavior behavior)
        {
            var ordinals = Enumerable.Range(0, reader.FieldCount)
                                     .Select(i => table.Columns.IndexOf(table.Columns[reader.GetName(i)]))
                                     .ToArray();
            while (reader.Read())
            {
                var row = new object[table.Columns.Count];
                for (var i = 0; i < ordinals.Length; i++)
                {
                    row[ordinals[i]] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                }

                table.Add(row);
            }
        }
    }
}
