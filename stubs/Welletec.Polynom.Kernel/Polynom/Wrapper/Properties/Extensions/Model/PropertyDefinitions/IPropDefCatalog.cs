// Stand-in for the catalogue engine: IPropDefCatalog, the prop def catalog contract of the property model (PropertyDefinitions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropDefCatalog
    {
    }
}
