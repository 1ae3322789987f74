// Stand-in for the catalogue engine: ISearchConditionTargetQualifier, the search condition target qualifier contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISearchConditionTargetQualifier
    {
    }
}
