// Stand-in for the catalogue engine: a select of the in-memory database ready to run. Not the real engine.
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

public class InMemoryQuery : IQuery
{
    private readonly SqlSelectBuilder _select;
    private readonly Dictionary<string, object> _parameters = new();

    public InMemoryQuery(SqlSelectBuilder select)
    {
        _select = select;
    }

    public void AddParameter(string name, object value)
    {
        _parameters[name] = value;
    }

    /// <summary>
    /// Runs the select against the rows in memory; the rows are read at once, so every behaviour reads the same.
    /// </summary>
    public IDataReader ExecuteReader(CommandBehavior behavior)
    {
        return _select.Execute(_parameters);
    }

    public void Dispose()
    {
    }
}
