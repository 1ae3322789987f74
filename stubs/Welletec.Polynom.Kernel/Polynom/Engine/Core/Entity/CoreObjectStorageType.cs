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
    /// <summary> Stored in the database: a persistent object (what the objects of Welletec.Polynom.Wrapper.FullMdm that wrap no stored object report). </summary>
    Database = Persistent,
    Global = VirtualObject + 2,
    AppModel,
    Package
}
