// Stand-in for the catalogue engine: a reader of object identifiers as rows of a table of ids. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;

namespace Welletec.Polynom.Engine.Orm.Interfaces.TypeReaders;

/// <summary>
/// Reads object identifiers as rows of <see cref="Table"/>: its column CID gets the type id, every other
/// column the object id.
/// </summary>
public class IdsDataReader : RowsDataReader
{
    public IdsDataReader(ITable table)
        : base(table.Columns.Select(t => t.Name).ToList(), [])
    {
        Table = table;
    }

    public ITable Table { get; }

    /// <summary>
    /// Takes the identifiers to read (a sequence of <see cref="CoreObjectIdentifier"/>).
    /// </summary>
    public void SetData(object data)
    {
        Rows = ((IEnumerable<CoreObjectIdentifier>)data)
               .Select(identifier => Names.Select(name => ValueOf(identifier, name)).ToArray())
               .ToList();
    }

    private static object ValueOf(CoreObjectIdentifier identifier, string columnName)
    {
        return string.Equals(columnName, "CID", StringComparison.OrdinalIgnoreCase) ? (object)identifier.TypeId : identifier.ObjectId;
    }
}
