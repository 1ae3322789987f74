// Stand-in for the catalogue engine: what a database allows. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Interfaces;

public interface ISqlDialect
{
    int MaxSizeForBlob { get; }

    int MaxSizeForClob { get; }
}
