// Stand-in for the catalogue engine: the columns a select orders its rows by. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

public class SqlColumnList : List<ColumnInfo>
{
    public void AddColumn(ColumnInfo column)
    {
        Add(column);
    }
}
