// Stand-in for the catalogue engine: ISearchPackageRegistry, the search package registry contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISearchPackageRegistry
    {
        ISimpleCondition CreateSimpleCondition(ISearchConditionTargetQualifier targetQualifier);
    }
}
