// Stand-in for the catalogue engine: a column of an in-memory table. Not the real engine.
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

public class InMemoryColumn : IColumn
{
    public InMemoryColumn(ITable table, string name)
    {
        Table = table;
        Name = name;
    }

    public ITable Table { get; }

    public string Name { get; }

    public DbType Type { get; set; }

    public int Length { get; set; }

    public bool Nullable { get; set; } = true;

    public bool IsSystem { get; set; }
}
