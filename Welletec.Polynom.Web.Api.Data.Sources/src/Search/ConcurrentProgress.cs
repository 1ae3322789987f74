/*
 * Holds one integer that threads read, set and reset atomically through Interlocked calls.
 */
using System.Threading;

namespace Welletec.Polynom.Web.Api.Data.Sources.Search;

public class ConcurrentProgress
{
    private int _value;
    public int Value
    {
        // Swapping 0 for 0 changes nothing, so this is only an atomic read.
        get => Interlocked.CompareExchange(ref _value, 0, 0);
    }

    public void SetValue(int newValue)
    {
        Interlocked.Exchange(ref _value, newValue);
    }

    public void Reset()
    {
        Interlocked.Exchange(ref _value, 0);
    }
}
