// Stand-in for the catalogue engine: how an engine object is stored. Not the real engine.
namespace Welletec.Polynom.Engine.Core.Entity
{
    /// <summary>
    /// How an engine object is stored.
    /// </summary>
    public enum CoreObjectStorageType
    {
        Persistent,
        Transient,
        Permanent,
    }
}
