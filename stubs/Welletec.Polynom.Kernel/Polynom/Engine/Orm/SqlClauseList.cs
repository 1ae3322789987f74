// Stand-in for the catalogue engine: the joins of a select. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

public class SqlClauseList : List<SqlClause>
{
    public SqlClause Add(ITable table, JoinType type)
    {
        var join = new SqlClause(table, type);
        Add(join);
        return join;
    }
}
