// Stand-in for the catalogue engine: ICompatibilityCondition, the compatibility condition contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityCondition
    {
    }
}
