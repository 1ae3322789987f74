/*
 * A SoftReference that pairs a DataObjectCollection with a collection of disposables under a
 * weakly held holder. It passes TimeSpan.Zero as the base constructor's time argument.
 * CreateMemberKeeper only forwards to the constructor.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Engine.DataLayer.Collections;

namespace Welletec.Polynom.Engine.DataLayer;

public class DataObjectMemberKeeper : SoftReference<DataObjectCollection, IReadOnlyCollection<IDisposable>>
{
	public DataObjectMemberKeeper(WeakReference<ISoftReferenceHolder> holder,
        IReadOnlyCollection<IDisposable> data, DataObjectCollection obj)
        : base(holder, data, obj, TimeSpan.Zero)
    {
    }

    public static DataObjectMemberKeeper CreateMemberKeeper(WeakReference<ISoftReferenceHolder> holder,
	    IReadOnlyCollection<IDisposable> data, DataObjectCollection obj)
    {
	    return new DataObjectMemberKeeper(holder, data, obj);
    }

}
