// Stand-in for the catalogue engine: how a group of selects joins their rows. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Enums;

public enum SelectGroupType
{
    /// <summary> The rows of every select, duplicates kept. </summary>
    UnionAll
}
