// Stand-in for the catalogue engine: a database held in memory. Not the real engine.
using System.Collections.Concurrent;
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// A database held in memory. A select's command text carries the number under which the database keeps the
/// select until a query is made of that text; the query then runs the select against the rows in memory.
/// </summary>
public class InMemoryDatabase : IDatabase
{
    private const string CommandMarker = " -- command #";

    private readonly ConcurrentDictionary<int, SqlSelectBuilder> _commands = new();
    private int _lastCommandId;
    private int _lastVirtualTableId;

    public ISqlDialect Dialect { get; } = new InMemoryDialect();

    public ISchema Schema { get; private set; }

    public ISchema CreateSchema(string name)
    {
        Schema = new InMemorySchema(this, name);
        return Schema;
    }

    public ITable CreateVirtualTable(params string[] columnNames)
    {
        var table = new InMemoryTable(this, $"#VRT{Interlocked.Increment(ref _lastVirtualTableId)}");
        foreach (var columnName in columnNames)
        {
            table.CreateColumn(columnName);
        }

        return table;
    }

    public void CreateVirtualTable(IReadonlyTransactionScope transactionScope, ITable table)
    {
        ((InMemoryTable)table).Clear();
    }

    public void DropTable(IDbConnection connection, IDbTransaction transaction, ITable table)
    {
        ((InMemoryTable)table).Clear();
    }

    public IQuery CreateQuery(IReadonlyTransactionScope transactionScope, string commandText)
    {
        var marker = commandText.LastIndexOf(CommandMarker, StringComparison.Ordinal);
        if (marker < 0
            || !int.TryParse(commandText.AsSpan(marker + CommandMarker.Length), out var id)
            || !_commands.TryRemove(id, out var select))
        {
            throw new ArgumentException("The database has no command of this text.", nameof(commandText));
        }

        return new InMemoryQuery(select);
    }

    /// <summary>
    /// Keeps the select until a query is made of the returned command text.
    /// </summary>
    internal string Prepare(SqlSelectBuilder select)
    {
        var id = Interlocked.Increment(ref _lastCommandId);
        _commands[id] = select;
        return $"{select}{CommandMarker}{id}";
    }
}
