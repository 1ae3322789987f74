// Stand-in for the catalogue engine: the error for a table the schema lacks. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Exceptions;

public class TableNotFoundException : Exception
{
    public TableNotFoundException(string tableName)
        : base($"The schema has no table {tableName}.")
    {
        TableName = tableName;
    }

    public string TableName { get; }
}
