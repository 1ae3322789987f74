// Stand-in for the catalogue engine: how an index is compressed. Not the real engine.
namespace Welletec.Polynom.Engine.Orm.Enums;

public enum TypeIndexCompression
{
    PrefixCompression
}
