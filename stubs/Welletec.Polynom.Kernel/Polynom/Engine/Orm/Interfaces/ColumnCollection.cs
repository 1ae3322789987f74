// Stand-in for the catalogue engine: the columns of a table, in order and by name. Not the real engine.
using System.Collections.ObjectModel;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

/// <summary>
/// The columns of a table in the order they were made; a name finds its column whatever its case.
/// </summary>
public class ColumnCollection : KeyedCollection<string, IColumn>
{
    public ColumnCollection()
        : base(StringComparer.OrdinalIgnoreCase)
    {
    }

    protected override string GetKeyForItem(IColumn item)
    {
        return item.Name;
    }
}
