// Stand-in for the catalogue engine: conversions of sequences to managed collections. Not the real engine.
namespace Welletec.Polynom.Common.ManagedRef;

public static class ManagedRefExtensions
{
    public static ManagedDictionary<TKey, TValue> ToManagedDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source,
        Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector, bool pooled = false)
    {
        var result = new ManagedDictionary<TKey, TValue>(0, pooled);
        foreach (var item in source)
        {
            result.Add(keySelector(item), valueSelector(item));
        }

        return result;
    }
}
