// Stand-in for the catalogue engine: ISimpleCondition, the simple condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ISimpleCondition
    {
        ComparisonOperations Operation { get; set; }

        void AssignPropertyValue(PropertyValueProxy value);

        IEnumerable<IEnumerable<IPropertyOwnerScopeItem>> GetScopeItems<T>() where T : class, IPropertyOwner;
    }
}
