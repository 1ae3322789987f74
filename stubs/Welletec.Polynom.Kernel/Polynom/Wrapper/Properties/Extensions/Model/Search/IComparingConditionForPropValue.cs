// Stand-in for the catalogue engine: IComparingConditionForPropValue, the comparing condition for prop value contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionForPropValue : IComparingCondition, ISinglePropertyValueOwner, IModelObject
    {
        IPropertyValue PropertyValue { get; }

        IPropertyDefinition GetPropertyDefinition();
    }
}
