// Stand-in for the catalogue engine: a built command that joins a table of many ids. Not the real engine.
namespace Welletec.Polynom.Engine.Orm;

public class QueryManyData : QueryData
{
    /// <summary> The table of ids the command joins and the reader that fills it. </summary>
    public BulkCopyQueryData WhereData { get; set; }
}
