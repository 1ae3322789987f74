// Stand-in for the catalogue engine: an index of an in-memory table. Not the real engine.
using Welletec.Polynom.Engine.Orm.Enums;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

public class InMemoryIndex : IIndex
{
    private readonly List<IColumn> _columns = new();

    public IReadOnlyList<IColumn> Columns => _columns;

    public bool IsUnique { get; set; }

    public bool IsClustered { get; set; }

    public bool IsCustom { get; set; }

    public TypeIndexCompression Compression { get; set; }

    public void AddColumn(IColumn column)
    {
        _columns.Add(column);
    }
}
