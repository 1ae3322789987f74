// Stand-in for the catalogue engine: a column of a table. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IColumn
{
    ITable Table { get; }

    string Name { get; }

    DbType Type { get; set; }

    int Length { get; set; }

    bool Nullable { get; set; }

    bool IsSystem { get; set; }
}
