// Stand-in for the catalogue engine: IStoredCondition, the stored condition contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IStoredCondition
    {
    }
}
