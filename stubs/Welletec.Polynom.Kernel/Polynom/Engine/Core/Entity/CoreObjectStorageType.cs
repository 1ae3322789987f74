// Stand-in for the catalogue engine: where a stored object lives. Not the real engine.
namespace Welletec.Polynom.Engine.Core.Entity;

public enum CoreObjectStorageType
{
    InMemory = 0,
    Persistent,
    Transient,
    Permanent,
    Temporary,
    Virtual,
    VirtualObject,
    Database,
    Global,
    AppModel,
    Package
}
