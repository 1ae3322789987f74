// Stand-in for the catalogue engine: how a select joins a table. Not the real engine.
namespace Welletec.Polynom.Engine.Orm;

public enum JoinType
{
    /// <summary> Only the combinations of rows that meet the join's conditions. </summary>
    Inner
}
