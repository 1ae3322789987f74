// Stand-in for the catalogue engine: an item of a statistic. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Statistic
{
    public interface IStatisticItem : IModelObject
    {
        /// <summary> How many uses the item counts. </summary>
        int Count { get; }

        /// <summary> What the item says. </summary>
        string Message { get; }
    }
}
