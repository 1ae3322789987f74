// Stand-in for the catalogue engine: a command ready to run. Not the real engine.
using System.Data;

namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface IQuery : IDisposable
{
    void AddParameter(string name, object value);

    IDataReader ExecuteReader(CommandBehavior behavior);
}
