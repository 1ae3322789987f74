// Stand-in for the catalogue engine: an in-memory keyed cache whose entries expire. Not the real engine.
namespace Welletec.Polynom.Common.Cache
{
    /// <summary>
    /// An in-memory keyed cache; an entry expires when it is older than the lifetime given at creation.
    /// </summary>
    public class ObjectCache<TKey, TValue> : IObjectCache<TKey, TValue>
    {
        private readonly Dictionary<TKey, (TValue Value, DateTime Stored)> _entries = new();
        private readonly TimeSpan _lifetime;

        public ObjectCache(TimeSpan lifetime)
        {
            _lifetime = lifetime;
        }

        public bool TryGet(TKey key, out TValue value)
        {
            lock (_entries)
            {
                if (_entries.TryGetValue(key, out var entry))
                {
                    if (DateTime.UtcNow - entry.Stored <= _lifetime)
                    {
                        value = entry.Value;
                        return true;
                    }

                    _entries.Remove(key);
                }

                value = default;
                return false;
            }
        }

        public TValue Get(TKey key) => TryGet(key, out var value) ? value : default;

        public TValue Set(TKey key, TValue value)
        {
            lock (_entries)
            {
                if (TryGet(key, out var cached))
                {
                    return cached;
                }

                _entries[key] = (value, DateTime.UtcNow);
                return value;
            }
        }

        public void Remove(TKey key, bool disposeValue)
        {
            lock (_entries)
            {
                if (_entries.Remove(key, out var entry) && disposeValue && entry.Value is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the cached value of the key, creating and caching it first when there is none.
        /// </summary>
        public TValue GetOrCreate(TKey key, Func<TValue> create)
        {
            lock (_entries)
            {
                return TryGet(key, out var value) ? value : Set(key, create());
            }
        }
    }
}
