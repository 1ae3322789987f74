// Stand-in for the catalogue engine: one condition of a join or filter. Not the real engine.
using System.Collections;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Search;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

/// <summary>
/// Compares a column with <see cref="Value"/> if it is set, else with another column, else with a parameter
/// of the query. As in SQL, a null equals nothing.
/// </summary>
public class SqlCondition
{
    internal SqlCondition(LogicalOperator logicalOperator, ColumnInfo column, ComparisonMethod method, ColumnInfo otherColumn, string parameterName)
    {
        Operator = logicalOperator;
        Column = column;
        Method = method;
        OtherColumn = otherColumn;
        ParameterName = parameterName;
    }

    public LogicalOperator Operator { get; }

    public ColumnInfo Column { get; }

    public ComparisonMethod Method { get; }

    public ColumnInfo OtherColumn { get; }

    public string ParameterName { get; }

    /// <summary> The value, or for <see cref="ComparisonMethod.InList"/> the list of values, compared with. </summary>
    public object Value { get; set; }

    internal bool IsMet(Func<ColumnInfo, object> valueOf, IReadOnlyDictionary<string, object> parameters)
    {
        var left = Normalize(valueOf(Column));
        var right = Value ?? (OtherColumn != null ? valueOf(OtherColumn) : parameters[ParameterName]);
        return Method switch
        {
            ComparisonMethod.Equal => left != null && Equals(left, Normalize(right)),
            ComparisonMethod.InList => left != null && ((IEnumerable)right).Cast<object>().Any(t => Equals(left, Normalize(t))),
            _ => throw new NotSupportedException(Method.ToString())
        };
    }

    /// <summary>
    /// The form in which values are compared and ordered: whole numbers of any width as <see cref="long"/>,
    /// an object identifier as its object id (the value an id column holds), <see cref="DBNull"/> as null.
    /// </summary>
    internal static object Normalize(object value)
    {
        return value switch
        {
            byte or short or int or long => Convert.ToInt64(value),
            CoreObjectIdentifier identifier => (long)identifier.ObjectId,
            DBNull => null,
            _ => value
        };
    }

    public override string ToString()
    {
        var right = Value is IEnumerable values and not string
            ? $"({string.Join(", ", values.Cast<object>().Select(Normalize))})"
            : Value?.ToString() ?? OtherColumn?.Expression ?? "@" + ParameterName;
        return $"{Column.Expression} {(Method == ComparisonMethod.InList ? "IN" : "=")} {right}";
    }
}
