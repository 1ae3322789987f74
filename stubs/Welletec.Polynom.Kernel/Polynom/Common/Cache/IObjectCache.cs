// Stand-in for the catalogue engine: a keyed cache of objects. Not the real engine.
namespace Welletec.Polynom.Common.Cache
{
    /// <summary>
    /// A keyed cache of objects.
    /// </summary>
    public interface IObjectCache<TKey, TValue> : IDisposable
    {
        /// <summary>
        /// Finds the cached value of the key.
        /// </summary>
        bool TryGet(TKey key, out TValue value);

        /// <summary>
        /// Returns the cached value of the key, or the default value when there is none.
        /// </summary>
        TValue Get(TKey key);

        /// <summary>
        /// Caches the value unless the key already has one, and returns the value the cache now holds.
        /// </summary>
        TValue Set(TKey key, TValue value);

        /// <summary>
        /// Removes the key; with <paramref name="disposeValue"/> a disposable value is disposed.
        /// </summary>
        void Remove(TKey key, bool disposeValue);
    }
}
