// Stand-in for the catalogue engine: a statistic of the uses of an object, as a list of items. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Statistic
{
    public class CustomStatistic
    {
        public CustomStatistic(IEnumerable<IStatisticItem> items)
        {
            Items = items.ToList();
        }

        public IReadOnlyList<IStatisticItem> Items { get; }
    }
}
