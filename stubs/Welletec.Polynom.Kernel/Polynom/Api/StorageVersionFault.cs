// Stand-in for the catalogue engine: the fault contract of a storage whose version the engine does not support. Not the real engine.
namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Fault contract: the storage version is not supported.
    /// </summary>
    public class StorageVersionFault
    {
    }
}
