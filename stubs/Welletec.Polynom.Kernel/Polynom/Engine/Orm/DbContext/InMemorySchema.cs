// Stand-in for the catalogue engine: the tables and views of the in-memory database. Not the real engine.
using Welletec.Polynom.Engine.Orm.Enums;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

public class InMemorySchema : ISchema
{
    private readonly InMemoryDatabase _database;
    private readonly Dictionary<string, ITable> _tables = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, IView> _views = new(StringComparer.OrdinalIgnoreCase);

    public InMemorySchema(InMemoryDatabase database, string name)
    {
        _database = database;
        Name = name;
    }

    public string Name { get; }

    public IDatabase Database => _database;

    public ISqlDialect Dialect => _database.Dialect;

    public ITable CreateTable(string name)
    {
        var table = new InMemoryTable(_database, name);
        lock (_tables)
        {
            _tables.Add(name, table);
        }

        return table;
    }

    public IView CreateView(string name)
    {
        var view = new InMemoryView(_database, name);
        lock (_views)
        {
            _views.Add(name, view);
        }

        return view;
    }

    public bool TryGetTable(string name, out ITable table)
    {
        lock (_tables)
        {
            return _tables.TryGetValue(name, out table);
        }
    }

    public bool TryGetView(string name, out IView view)
    {
        lock (_views)
        {
            return _views.TryGetValue(name, out view);
        }
    }

    public ISqlSelectBuilder CreateSqlSelectGroupBuilder(SelectGroupType type, ISqlSelectBuilder first, ISqlSelectBuilder second, bool all)
    {
        return new SqlSelectGroupBuilder(_database, type, (SqlSelectBuilder)first, (SqlSelectBuilder)second);
    }
}
