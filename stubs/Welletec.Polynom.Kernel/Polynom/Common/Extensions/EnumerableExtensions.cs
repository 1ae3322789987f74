// Stand-in for the catalogue engine: sequence helpers that fill managed collections. Not the real engine.
using Welletec.Polynom.Common.ManagedRef;

namespace Welletec.Polynom.Common.Extensions;

public static class EnumerableExtensions
{
    public static ManagedBag<T> ToManagedBag<T>(this IEnumerable<T> source)
    {
        var result = new ManagedBag<T>();
        result.AddRange(source);
        return result;
    }

    /// <summary>
    /// Groups the elements by key; each group keeps the elements in their order.
    /// </summary>
    public static ManagedDictionary<TKey, ManagedBag<TElement>> GroupToManagedDictionary<TSource, TKey, TElement>(this IEnumerable<TSource> source,
        Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
    {
        var result = new ManagedDictionary<TKey, ManagedBag<TElement>>(0);
        foreach (var item in source)
        {
            var key = keySelector(item);
            if (!result.TryGetValue(key, out var group))
            {
                group = new ManagedBag<TElement>();
                result.Add(key, group);
            }

            group.Add(elementSelector(item));
        }

        return result;
    }
}
