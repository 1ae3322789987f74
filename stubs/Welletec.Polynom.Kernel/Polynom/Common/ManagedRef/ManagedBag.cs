// Stand-in for the catalogue engine: a disposable list. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef;

/// <summary>
/// List that is disposed when its owner is done with it; disposing empties it.
/// </summary>
public class ManagedBag<T> : List<T>, IDisposable
{
    public ManagedBag(int capacity = 0)
        : base(capacity)
    {
    }

    public void Dispose()
    {
        Clear();
    }
}
