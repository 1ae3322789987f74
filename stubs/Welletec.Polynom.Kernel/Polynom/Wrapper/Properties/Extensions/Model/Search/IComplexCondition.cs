// Stand-in for the catalogue engine: IComplexCondition, the complex condition contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComplexCondition
    {
    }
}
