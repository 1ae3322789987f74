// Stand-in for the catalogue engine: DocumentGroupDeleteStatisticExtensions, the statistic of what deleting a document group touches. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.Statistic
{
    public static class DocumentGroupDeleteStatisticExtensions
    {
        /// <summary>
        /// The uses of a document group that its deletion would break. The stand-in keeps no record of uses, so the statistic has the items it finds: none.
        /// </summary>
        public static CustomStatistic GetStatistic(IDocumentGroup documentGroup, StatisticOptions options, DocumentGroupDeleteStatisticOptions deleteOptions, IObjectIdGenerator objectIdGenerator, ICommonModelRegistry registry)
        {
            return new CustomStatistic(Array.Empty<IStatisticItem>());
        }
    }
}
