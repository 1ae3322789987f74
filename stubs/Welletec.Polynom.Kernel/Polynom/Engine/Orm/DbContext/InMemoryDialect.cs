// Stand-in for the catalogue engine: what the in-memory database allows. Not the real engine.
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// Memory holds values of any size, so the largest sizes are the largest the columns can state.
/// </summary>
public class InMemoryDialect : ISqlDialect
{
    public int MaxSizeForBlob => int.MaxValue;

    public int MaxSizeForClob => int.MaxValue;
}
