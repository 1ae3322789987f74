// Stand-in for the catalogue engine: the schema of a database: its tables and views. Not the real engine.
using Welletec.Polynom.Engine.Orm.Enums;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface ISchema
{
    IDatabase Database { get; }

    ISqlDialect Dialect { get; }

    ITable CreateTable(string name);

    IView CreateView(string name);

    bool TryGetTable(string name, out ITable table);

    bool TryGetView(string name, out IView view);

    ISqlSelectBuilder CreateSqlSelectGroupBuilder(SelectGroupType type, ISqlSelectBuilder first, ISqlSelectBuilder second, bool all);
}
