// Stand-in for the catalogue engine: a built command: its text and the parameters it declares. Not the real engine.
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm;

public class QueryData
{
    private readonly Dictionary<string, DbType> _parameters = new();

    public string CommandText { get; set; }

    public void AddParameter(string name, DbType type)
    {
        _parameters[name] = type;
    }

    public void AddParameter(ColumnInfo column)
    {
        AddParameter(column.Name, column.Type);
    }

    /// <summary>
    /// Gives <paramref name="query"/> the value of a parameter the command declares.
    /// </summary>
    public void CreateParameter(IQuery query, string name, object value)
    {
        if (!_parameters.ContainsKey(name))
        {
            throw new ArgumentException($"The command declares no parameter {name}.", nameof(name));
        }

        query.AddParameter(name, value);
    }
}
