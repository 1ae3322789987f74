// Stand-in for the catalogue engine: a list that several threads add to. Not the real engine.
namespace Welletec.Polynom.Common.Threads;

/// <summary>
/// List that several threads may add to; <see cref="Items"/> is a copy taken under the lock.
/// </summary>
public class ConcurrentList<T>
{
    private readonly List<T> _items = new();

    public IReadOnlyCollection<T> Items
    {
        get
        {
            lock (_items)
            {
                return _items.ToArray();
            }
        }
    }

    public void Add(T item)
    {
        lock (_items)
        {
            _items.Add(item);
        }
    }
}
