// Stand-in for the catalogue engine: a part of a select: the table it reads and the conditions on it. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

/// <summary>
/// A part of a select: its source (FROM), a joined table (JOIN ... ON) or its filter (WHERE).
/// </summary>
public class SqlClause
{
    public SqlClause(IColumnSource table, JoinType type = JoinType.Inner)
    {
        Table = table;
        Type = type;
    }

    public IColumnSource Table { get; }

    public JoinType Type { get; }

    public SqlConditionTree ConditionTree { get; } = new();
}
