// Stand-in for the catalogue engine: ICompatibilityConditionForPropValue, the compatibility condition for prop value contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityConditionForPropValue
    {
    }
}
