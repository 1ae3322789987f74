// Stand-in for the catalogue engine: a sequence read from its source each time it is enumerated. Not the real engine.
using System.Collections;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

/// <summary>
/// Enumerates its source anew on every enumeration, so it shows what the source holds at that moment.
/// </summary>
public class DynamicEnumerable<T> : IEnumerable<T>
{
    private readonly IEnumerable<T> _source;

    public DynamicEnumerable(IEnumerable<T> source)
    {
        _source = source;
    }

    public IEnumerator<T> GetEnumerator()
    {
        return _source.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
