// Stand-in for the catalogue engine: a reference the engine may let go of. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef
{
    /// <summary>
    /// A reference to an object that is held for the keep-alive time after its last use, and weakly after that:
    /// once the collector has taken it, <see cref="StoredObject"/> is null.
    /// </summary>
    public class SoftReference<T>
        where T : class
    {
        private readonly WeakReference<T> _weak;

        private readonly TimeSpan _keepAlive;

        private T _strong;

        private DateTime _lastUse;

        public SoftReference(T storedObject, TimeSpan keepAlive)
        {
            _weak = new WeakReference<T>(storedObject);
            _strong = storedObject;
            _keepAlive = keepAlive;
            _lastUse = DateTime.UtcNow;
        }

        public bool TryGetTarget(out T target)
        {
            target = StoredObject;
            return target != null;
        }

        public T StoredObject
        {
            get
            {
                lock (_weak)
                {
                    if (_strong != null && DateTime.UtcNow - _lastUse > _keepAlive)
                    {
                        _strong = null;
                    }

                    if (_strong == null && _weak.TryGetTarget(out var target))
                    {
                        _strong = target;
                    }

                    _lastUse = DateTime.UtcNow;
                    return _strong;
                }
            }
        }
    }
}
