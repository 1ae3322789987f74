// Stand-in for the catalogue engine: a select command being built. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface ISqlSelectBuilder
{
    SqlClause From { get; }

    IReadOnlyList<ColumnInfo> Columns { get; }

    SqlClauseList Joins { get; }

    SqlClause Where { get; }

    SqlColumnList OrderBy { get; }

    void AddColumn(ColumnInfo column);

    void AddColumn(ColumnInfo column, string alias);

    void AddColumn(IColumn column);

    void AddValueColumn(object value, string name, DbType type);

    /// <summary> The command's text, which the database's <see cref="IDatabase.CreateQuery"/> takes. </summary>
    string ToCommandText();
}
