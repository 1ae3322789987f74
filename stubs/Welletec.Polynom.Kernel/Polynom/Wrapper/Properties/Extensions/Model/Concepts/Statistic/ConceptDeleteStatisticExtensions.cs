// Stand-in for the catalogue engine: ConceptDeleteStatisticExtensions, the statistic of what deleting a concept touches. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Statistic
{
    public static class ConceptDeleteStatisticExtensions
    {
        /// <summary>
        /// The uses of a concept that its deletion would break. The stand-in keeps no record of uses, so the statistic has the items it finds: none.
        /// </summary>
        public static CustomStatistic GetStatistic(IConcept concept, StatisticOptions options, IObjectIdGenerator objectIdGenerator, ICommonModelRegistry registry)
        {
            return new CustomStatistic(Array.Empty<IStatisticItem>());
        }
    }
}
