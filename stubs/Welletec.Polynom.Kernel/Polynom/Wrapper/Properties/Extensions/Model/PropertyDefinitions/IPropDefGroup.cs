// Stand-in for the catalogue engine: IPropDefGroup, the prop def group contract of the property model (PropertyDefinitions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropDefGroup
    {
    }
}
