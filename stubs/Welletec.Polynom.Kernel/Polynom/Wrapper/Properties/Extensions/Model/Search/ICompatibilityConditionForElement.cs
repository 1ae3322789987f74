// Stand-in for the catalogue engine: ICompatibilityConditionForElement, the compatibility condition for element contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityConditionForElement
    {
    }
}
