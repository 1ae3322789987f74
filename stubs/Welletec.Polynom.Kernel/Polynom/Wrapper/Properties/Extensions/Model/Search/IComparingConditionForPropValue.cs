// Stand-in for the catalogue engine: IComparingConditionForPropValue, the comparing condition for prop value contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionForPropValue
    {
    }
}
