// Stand-in for the catalogue engine: a select of the in-memory database, built and run in memory. Not the real engine.
using System.Data;
using System.Text;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// A select: the rows of its source, combined with the rows of each joined table that meet the join's
/// conditions, filtered, ordered and cut down to its columns.
/// </summary>
public class SqlSelectBuilder : ISqlSelectBuilder
{
    private readonly InMemoryDatabase _database;
    private readonly List<ColumnInfo> _columns = new();

    public SqlSelectBuilder(InMemoryDatabase database, IColumnSource source)
    {
        _database = database;
        From = new SqlClause(source);
    }

    public SqlClause From { get; }

    public IReadOnlyList<ColumnInfo> Columns => _columns;

    public SqlClauseList Joins { get; } = new();

    public SqlClause Where { get; } = new(null);

    public SqlColumnList OrderBy { get; } = new();

    public void AddColumn(ColumnInfo column)
    {
        _columns.Add(column);
    }

    public void AddColumn(ColumnInfo column, string alias)
    {
        _columns.Add(new ColumnInfo(column, alias));
    }

    public void AddColumn(IColumn column)
    {
        _columns.Add(column.Table.GetColumnInfo(column.Name));
    }

    public void AddValueColumn(object value, string name, DbType type)
    {
        _columns.Add(new ColumnInfo(_database.Dialect, value, name, type));
    }

    public string ToCommandText()
    {
        return _database.Prepare(this);
    }

    internal virtual RowsDataReader Execute(IReadOnlyDictionary<string, object> parameters)
    {
        var sources = new Dictionary<IColumnSource, RowsDataReader> { [From.Table] = Read(From.Table, parameters) };
        IEnumerable<Dictionary<IColumnSource, object[]>> rows = sources[From.Table].Rows
            .Select(t => new Dictionary<IColumnSource, object[]> { [From.Table] = t });
        foreach (var join in Joins)
        {
            var joined = sources[join.Table] = Read(join.Table, parameters);
            var partners = Partners(join, joined, sources);
            rows = rows.SelectMany(row => partners(row).Select(t => new Dictionary<IColumnSource, object[]>(row) { [join.Table] = t }))
                       .Where(row => join.ConditionTree.IsMet(column => ValueOf(column, row, sources), parameters))
                       .ToList();
        }

        rows = rows.Where(row => Where.ConditionTree.IsMet(column => ValueOf(column, row, sources), parameters));
        if (OrderBy.Count > 0)
        {
            var ordered = rows.OrderBy(row => SqlCondition.Normalize(ValueOf(OrderBy[0], row, sources)));
            foreach (var column in OrderBy.Skip(1))
            {
                ordered = ordered.ThenBy(row => SqlCondition.Normalize(ValueOf(column, row, sources)));
            }

            rows = ordered;
        }

        return new RowsDataReader(_columns.Select(t => t.Name).ToList(),
            rows.Select(row => _columns.Select(column => ValueOf(column, row, sources)).ToArray()).ToList());
    }

    public override string ToString()
    {
        var text = new StringBuilder($"SELECT {string.Join(", ", _columns)} FROM {From.Table.Name}");
        foreach (var join in Joins)
        {
            text.Append($" {join.Type.ToString().ToUpperInvariant()} JOIN {join.Table.Name} ON {join.ConditionTree}");
        }

        if (!Where.ConditionTree.IsEmpty)
        {
            text.Append($" WHERE {Where.ConditionTree}");
        }

        if (OrderBy.Count > 0)
        {
            text.Append($" ORDER BY {string.Join(", ", OrderBy.Select(t => t.Expression))}");
        }

        return text.ToString();
    }

    private static RowsDataReader Read(IColumnSource source, IReadOnlyDictionary<string, object> parameters)
    {
        return source switch
        {
            InMemoryTable table => table.Read(),
            InMemoryView view => view.Read(parameters),
            _ => throw new NotSupportedException(source.GetType().Name)
        };
    }

    /// <summary>
    /// The rows of the joined table that may meet the join's conditions for a row: with an equality between a
    /// column of the joined table and another column, those whose value equals the row's (found by hashing),
    /// else all of them.
    /// </summary>
    private static Func<Dictionary<IColumnSource, object[]>, IEnumerable<object[]>> Partners(SqlClause join, RowsDataReader joined,
        Dictionary<IColumnSource, RowsDataReader> sources)
    {
        var equality = join.ConditionTree.FirstColumnEquality(join.Table);
        if (equality is null)
        {
            return _ => joined.Rows;
        }

        var (inner, outer) = equality.Column.Source == join.Table ? (equality.Column, equality.OtherColumn) : (equality.OtherColumn, equality.Column);
        var ordinal = joined.GetOrdinal(inner.ColumnName);
        var byValue = joined.Rows.ToLookup(t => SqlCondition.Normalize(ordinal < t.Length ? t[ordinal] : null));
        return row => byValue[SqlCondition.Normalize(ValueOf(outer, row, sources))];
    }

    private static object ValueOf(ColumnInfo column, Dictionary<IColumnSource, object[]> row, Dictionary<IColumnSource, RowsDataReader> sources)
    {
        if (column.Source is null)
        {
            return column.Value;
        }

        var ordinal = sources[column.Source].GetOrdinal(column.ColumnName);
        var values = row[column.Source];
        return ordinal < values.Length ? values[ordinal] : null;
    }
}
