// Stand-in for the catalogue engine: an item of a statistic. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Statistic
{
    public interface IStatisticItem
    {
    }
}
