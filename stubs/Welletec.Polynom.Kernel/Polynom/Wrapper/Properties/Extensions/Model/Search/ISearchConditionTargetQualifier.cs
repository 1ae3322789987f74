// Stand-in for the catalogue engine: ISearchConditionTargetQualifier, the search condition target qualifier contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISearchConditionTargetQualifier : IModelObject
    {
    }
}
