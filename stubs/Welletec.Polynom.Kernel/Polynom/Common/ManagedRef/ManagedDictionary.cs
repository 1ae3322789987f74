// Stand-in for the catalogue engine: a disposable dictionary. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef;

/// <summary>
/// Dictionary that is disposed when its owner is done with it; disposing empties it.
/// </summary>
public class ManagedDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IDisposable
{
    /// <param name="capacity">Initial capacity.</param>
    /// <param name="pooled">Whether the memory comes from a shared pool; the stand-in keeps no pool.</param>
    public ManagedDictionary(int capacity, bool pooled = false)
        : base(capacity)
    {
    }

    public void SetCapacity(int capacity)
    {
        EnsureCapacity(capacity);
    }

    public void Dispose()
    {
        Clear();
    }
}
