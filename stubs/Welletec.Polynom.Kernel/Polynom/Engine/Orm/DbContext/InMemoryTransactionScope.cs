// Stand-in for the catalogue engine: a read-only transaction over a database held in memory. Not the real engine.
using System.Data;
using Welletec.Polynom.Engine.Orm.Interfaces;

namespace Welletec.Polynom.Engine.Orm.DbContext;

/// <summary>
/// The rows live in memory, so there is no connection or transaction to open.
/// </summary>
public class InMemoryTransactionScope : IReadonlyTransactionScope
{
    public IDbConnection Connection => null;

    public IDbTransaction Transaction => null;

    public void Open()
    {
    }

    public void Dispose()
    {
    }
}
