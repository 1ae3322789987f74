// Stand-in for the catalogue engine: what a storage's sessions share of their concurrency. Not the real engine.
namespace Welletec.Polynom.Engine;

public interface IConcurrencyManager
{
    /// <summary> Whether a session holds the storage in exclusive mode. </summary>
    bool IsExclusiveMode { get; }
}
