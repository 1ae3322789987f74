// Stand-in for the catalogue engine: a plain collection of model objects. Not the real engine.
using System.Collections;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

/// <summary>
/// Holds the items it is given, in their order.
/// </summary>
public class ModelCollection<T> : IModelCollection<T>, IPublisher
{
    private readonly List<T> _items = new();

    public ModelCollection(ISubscriptionsManager subscriptionsManager)
    {
    }

    /// <summary> Replaces the items by <paramref name="items"/>. </summary>
    public void Assign(IEnumerable<T> items)
    {
        var list = items.ToList();
        lock (_items)
        {
            _items.Clear();
            _items.AddRange(list);
        }
    }

    /// <summary> Adds <paramref name="item"/> at the end. </summary>
    public void Add(T item)
    {
        lock (_items)
        {
            _items.Add(item);
        }
    }

    public IEnumerator<T> GetEnumerator()
    {
        lock (_items)
        {
            return _items.ToList().GetEnumerator();
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
