// Stand-in for the catalogue engine: a plain collection of model objects. Not the real engine.
using System.Collections;
using System.Collections.Specialized;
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

    /// <summary> Raised after the items changed. </summary>
    public event NotifyCollectionChangedEventHandler CollectionChanged;

    /// <summary> Replaces the items by <paramref name="items"/>. </summary>
    public void Assign(IEnumerable<T> items)
    {
        var list = items.ToList();
        bool changed;
        lock (_items)
        {
            changed = !_items.SequenceEqual(list);
            _items.Clear();
            _items.AddRange(list);
        }

        if (changed)
        {
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    /// <summary> Adds <paramref name="item"/> at the end. </summary>
    public void Add(T item)
    {
        int index;
        lock (_items)
        {
            _items.Add(item);
            index = _items.Count - 1;
        }

        CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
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
