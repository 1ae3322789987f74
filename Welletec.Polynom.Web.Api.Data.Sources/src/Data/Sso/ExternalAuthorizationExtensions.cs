/*
 * Provides a lazy, depth-first, pre-order walk over a tree of items, where the supplied selector
 * gives each yielded item's children.
 */
namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Sso;

internal static class ExternalAuthorizationExtensions
{
    public static IEnumerable<T> Traverse<T>(this IEnumerable<T> items,
        Func<T, IEnumerable<T>> childSelector)
    {
        var stack = new Stack<T>(items);
        while (stack.Any())
        {
            var next = stack.Pop();
            yield return next;
            foreach (var child in childSelector(next))
                stack.Push(child);
        }
    }
}
