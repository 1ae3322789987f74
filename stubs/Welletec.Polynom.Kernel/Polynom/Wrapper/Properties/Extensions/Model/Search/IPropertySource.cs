// Stand-in for the catalogue engine: IPropertySource, the property source contract of the property model (Search). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IPropertySource
    {
    }
}
