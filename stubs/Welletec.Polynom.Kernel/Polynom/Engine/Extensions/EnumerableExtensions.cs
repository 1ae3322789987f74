// Stand-in for the catalogue engine: sequence helpers of the engine. Not the real engine.
namespace Welletec.Polynom.Engine.Extensions
{
    /// <summary>
    /// Sequence helpers.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits the sequence into consecutive batches of at most <paramref name="size"/> items, in order.
        /// </summary>
        public static IEnumerable<IList<T>> SplitSequence<T>(this IEnumerable<T> source, int size)
        {
            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size));
            }

            var batch = new List<T>(size);
            foreach (var item in source)
            {
                batch.Add(item);
                if (batch.Count == size)
                {
                    yield return batch;
                    batch = new List<T>(size);
                }
            }

            if (batch.Count > 0)
            {
                yield return batch;
            }
        }
    }
}
