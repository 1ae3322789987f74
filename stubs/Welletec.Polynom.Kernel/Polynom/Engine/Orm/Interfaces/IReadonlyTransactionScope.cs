// Stand-in for the catalogue engine: a read-only transaction. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IReadonlyTransactionScope : IDisposable
{
    IDbConnection Connection { get; }

    IDbTransaction Transaction { get; }

    void Open();
}
