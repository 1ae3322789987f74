// Stand-in for the catalogue engine: the stored objects a role of a stored object leads to. Not the real engine.
using System.Collections;

namespace Welletec.Polynom.Wrapper.Common;

/// <summary>
/// The objects found for the role, read again on each enumeration.
/// </summary>
public class CoreObjectWrapperCollection<T>(Func<IEnumerable<T>> find) : ICoreObjectWrapperCollection<T>
{
    public IEnumerator<T> GetEnumerator()
    {
        return find().GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
