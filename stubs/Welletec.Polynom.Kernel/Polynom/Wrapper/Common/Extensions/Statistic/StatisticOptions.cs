// Stand-in for the catalogue engine: what a statistic of the uses of an object takes in. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Statistic
{
    [Flags]
    public enum StatisticOptions
    {
        Legacy = 0,
        Compact = 1,
        Enumerate = 2,
        WithCounting = 4,
        WithRawValues = 8,
        WithArchived = 16,
        WithIndirect = 32,
        WithHierarchy = 64,
        ExcludeBrokenRelations = 128,
        Full = Enumerate | WithCounting | WithRawValues | WithArchived | WithIndirect | WithHierarchy,
        All = Full | ExcludeBrokenRelations
    }
}
