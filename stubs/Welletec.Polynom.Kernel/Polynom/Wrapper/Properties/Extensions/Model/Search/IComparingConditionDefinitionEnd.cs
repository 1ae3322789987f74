// Stand-in for the catalogue engine: IComparingConditionDefinitionEnd, the comparing condition definition end contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionDefinitionEnd
    {
    }
}
