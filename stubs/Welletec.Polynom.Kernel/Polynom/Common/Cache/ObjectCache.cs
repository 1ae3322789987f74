// Stand-in for the catalogue engine: a keyed cache whose entries expire when unused. Not the real engine.
namespace Welletec.Polynom.Common.Cache;

/// <summary>
/// Keyed cache in memory. An entry that is neither read nor written for longer than the lifetime is dropped.
/// </summary>
public class ObjectCache<TKey, TValue> : IObjectCache<TKey, TValue>, IDisposable
    where TValue : class
{
    private readonly Dictionary<TKey, (TValue Value, DateTime LastUse)> _items = new();
    private readonly TimeSpan _lifetime;
    private DateTime _lastExpiry;

    public ObjectCache(TimeSpan lifetime)
    {
        _lifetime = lifetime;
    }

    public int Count
    {
        get
        {
            lock (_items)
            {
                Expire();
                return _items.Count;
            }
        }
    }

    public TValue Get(TKey key)
    {
        return TryGet(key, out var value) ? value : null;
    }

    public bool TryGet(TKey key, out TValue value)
    {
        lock (_items)
        {
            Expire();
            if (_items.TryGetValue(key, out var item))
            {
                _items[key] = (item.Value, DateTime.UtcNow);
                value = item.Value;
                return true;
            }

            value = null;
            return false;
        }
    }

    public bool ContainsKey(TKey key)
    {
        return TryGet(key, out _);
    }

    /// <summary>
    /// Adds the value unless the key is cached already, and returns the value the cache holds for the key.
    /// </summary>
    public TValue Set(TKey key, TValue value)
    {
        lock (_items)
        {
            if (TryGet(key, out var cached))
            {
                return cached;
            }

            Reset(key, value);
            return value;
        }
    }

    /// <summary>
    /// Puts the value in place of whatever the key held.
    /// </summary>
    public void Reset(TKey key, TValue value)
    {
        lock (_items)
        {
            _items[key] = (value, DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Removes the entry; with <paramref name="dispose"/> a disposable value is disposed too.
    /// </summary>
    public void Remove(TKey key, bool dispose)
    {
        lock (_items)
        {
            if (_items.Remove(key, out var item) && dispose)
            {
                (item.Value as IDisposable)?.Dispose();
            }
        }
    }

    public IEnumerable<KeyValuePair<TKey, TValue>> GetAllObjects()
    {
        lock (_items)
        {
            Expire();
            return _items.Select(t => new KeyValuePair<TKey, TValue>(t.Key, t.Value.Value)).ToList();
        }
    }

    public TValue GetOrCreate(TKey key, Func<TValue> create)
    {
        lock (_items)
        {
            return TryGet(key, out var value) ? value : Set(key, create());
        }
    }

    public void Clear()
    {
        lock (_items)
        {
            _items.Clear();
        }
    }

    public void Dispose()
    {
        Clear();
    }

    /// <summary>
    /// Drops the expired entries; it looks at most once a second, so an entry may outlive its lifetime by that.
    /// </summary>
    private void Expire()
    {
        var now = DateTime.UtcNow;
        if (now - _lastExpiry < TimeSpan.FromSeconds(1))
        {
            return;
        }

        _lastExpiry = now;
        foreach (var key in _items.Where(t => now - t.Value.LastUse > _lifetime).Select(t => t.Key).ToList())
        {
            _items.Remove(key);
        }
    }
}
