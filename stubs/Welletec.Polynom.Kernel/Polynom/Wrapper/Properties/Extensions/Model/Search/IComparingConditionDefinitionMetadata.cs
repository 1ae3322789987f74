// Stand-in for the catalogue engine: IComparingConditionDefinitionMetadata, the comparing condition definition metadata contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionDefinitionMetadata
    {
        IList<ComparisonOperation> ComparisonOperations { get; }
    }
}
