// Stand-in for the catalogue engine: the conditions of a join or filter. Not the real engine.
using Welletec.Polynom.Engine.Common.Search;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

/// <summary>
/// The conditions of a join or a filter, each joined to the ones before it by its operator.
/// </summary>
public class SqlConditionTree
{
    private readonly List<SqlCondition> _conditions = new();

    public bool IsEmpty => _conditions.Count == 0;

    public SqlCondition Add(LogicalOperator logicalOperator, ColumnInfo column, ComparisonMethod method)
    {
        return Add(new SqlCondition(logicalOperator, column, method, null, null));
    }

    public SqlCondition Add(LogicalOperator logicalOperator, ColumnInfo column, ComparisonMethod method, ColumnInfo otherColumn)
    {
        return Add(new SqlCondition(logicalOperator, column, method, otherColumn, null));
    }

    public SqlCondition Add(LogicalOperator logicalOperator, ColumnInfo column, ComparisonMethod method, string parameterName)
    {
        return Add(new SqlCondition(logicalOperator, column, method, null, parameterName));
    }

    /// <summary>
    /// Whether a row meets the conditions; <paramref name="valueOf"/> gives a column's value in the row.
    /// <see cref="LogicalOperator.And"/>, the only operator, makes every condition count.
    /// </summary>
    internal bool IsMet(Func<ColumnInfo, object> valueOf, IReadOnlyDictionary<string, object> parameters)
    {
        return _conditions.All(t => t.IsMet(valueOf, parameters));
    }

    /// <summary>
    /// The first condition that compares a column of <paramref name="table"/> for equality with a column of
    /// another source, or null.
    /// </summary>
    internal SqlCondition FirstColumnEquality(IColumnSource table)
    {
        return _conditions.FirstOrDefault(t => t.Method == ComparisonMethod.Equal && t.Value is null && t.OtherColumn != null
                                               && (t.Column.Source == table) != (t.OtherColumn.Source == table));
    }

    public override string ToString()
    {
        return string.Join(" ", _conditions.Select((t, i) => i == 0 ? t.ToString() : $"{t.Operator.ToString().ToUpperInvariant()} {t}"));
    }

    private SqlCondition Add(SqlCondition condition)
    {
        _conditions.Add(condition);
        return condition;
    }
}
