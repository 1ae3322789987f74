// Stand-in for the catalogue engine: ICompatibilityConditionForPropValue, the compatibility condition for prop value contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityConditionForPropValue : ICompatibilityCondition, ISinglePropertyValueOwner, IModelObject, IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        IModelCollection<IComparingConditionForPropValue> ComparingConditions { get; }

    }
}
