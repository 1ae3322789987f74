// Stand-in for the catalogue engine: ComparingConditionDefinitionMetadata, the operations a comparing condition definition offers (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public class ComparingConditionDefinitionMetadata : IComparingConditionDefinitionMetadata
    {
        public ComparingConditionDefinitionMetadata(IEnumerable<ComparisonOperation> comparisonOperations)
        {
            ComparisonOperations = comparisonOperations.ToList();
        }

        public IList<ComparisonOperation> ComparisonOperations { get; }
    }
}
