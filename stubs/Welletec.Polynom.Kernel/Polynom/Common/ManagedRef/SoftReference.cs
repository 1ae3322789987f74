// Stand-in for the catalogue engine: a reference kept strong for a while, then weak. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef;

/// <summary>
/// Keeps its target strongly for <c>keepAlive</c> after it is made, then only weakly, together with data that
/// belongs to the target and the holder it was made for.
/// </summary>
public class SoftReference<TObject, TData>
    where TObject : class
{
    private readonly WeakReference<TObject> _target;
    private readonly DateTime _keepUntil;
    private TObject _strongTarget;

    public SoftReference(WeakReference<ISoftReferenceHolder> holder, TData data, TObject obj, TimeSpan keepAlive)
    {
        Holder = holder;
        Data = data;
        _target = new WeakReference<TObject>(obj);
        _keepUntil = DateTime.UtcNow + keepAlive;
        _strongTarget = keepAlive > TimeSpan.Zero ? obj : null;
    }

    public WeakReference<ISoftReferenceHolder> Holder { get; }

    public TData Data { get; }

    public bool TryGetTarget(out TObject target)
    {
        if (DateTime.UtcNow > _keepUntil)
        {
            _strongTarget = null;
        }

        return _target.TryGetTarget(out target);
    }
}
