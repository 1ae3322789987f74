// Stand-in for the catalogue engine: an index of a table. Not the real engine.
using Welletec.Polynom.Engine.Orm.Enums;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IIndex
{
    bool IsUnique { get; set; }

    bool IsClustered { get; set; }

    bool IsCustom { get; set; }

    TypeIndexCompression Compression { get; set; }

    void AddColumn(IColumn column);
}
