// Stand-in for the catalogue engine: a column as a select names it: a column of a table or view, or a constant. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

/// <summary>
/// A column as a select names it: a column of a table or view, or a constant value, under the name the
/// select gives it.
/// </summary>
public class ColumnInfo
{
    /// <summary> The column <paramref name="columnName"/> of <paramref name="source"/>. </summary>
    public ColumnInfo(IColumnSource source, string columnName, DbType type)
    {
        Source = source;
        ColumnName = columnName;
        Name = columnName;
        Type = type;
    }

    /// <summary> The constant <paramref name="value"/> under the name <paramref name="name"/>. </summary>
    public ColumnInfo(ISqlDialect dialect, object value, string name, DbType type)
    {
        Value = value;
        Name = name;
        Type = type;
    }

    /// <summary> The same column or constant under the name <paramref name="alias"/>. </summary>
    public ColumnInfo(ColumnInfo column, string alias)
    {
        Source = column.Source;
        ColumnName = column.ColumnName;
        Value = column.Value;
        Type = column.Type;
        Name = alias;
    }

    /// <summary> The table or view the column is read from; null for a constant. </summary>
    public IColumnSource Source { get; }

    public string ColumnName { get; }

    public object Value { get; }

    /// <summary> The name the select gives the column. </summary>
    public string Name { get; }

    public DbType Type { get; }

    public string Expression => Source is null ? $"{Value}" : $"{Source.Name}.{ColumnName}";

    public override string ToString()
    {
        return Name == ColumnName ? Expression : $"{Expression} AS {Name}";
    }
}
