// Stand-in for the catalogue engine: IComparingConditionDefinition, the comparing condition definition contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionDefinition
    {
    }
}
