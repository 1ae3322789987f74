// Stand-in for the catalogue engine: a view of the in-memory database. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// A view: its rows are those of its select, read anew each time; without a select it has none.
/// </summary>
public class InMemoryView : IView
{
    private readonly InMemoryDatabase _database;
    private SqlSelectBuilder _select;

    public InMemoryView(InMemoryDatabase database, string name)
    {
        _database = database;
        Name = name;
    }

    public string Name { get; }

    public void SetSelectStatement(ISqlSelectBuilder select)
    {
        _select = (SqlSelectBuilder)select;
    }

    public ISqlSelectBuilder CreateSelectCommand()
    {
        return new SqlSelectBuilder(_database, this);
    }

    public ColumnInfo GetColumnInfo(string name)
    {
        return new ColumnInfo(this, name, default);
    }

    internal RowsDataReader Read(IReadOnlyDictionary<string, object> parameters)
    {
        return _select?.Execute(parameters) ?? new RowsDataReader([], []);
    }
}
