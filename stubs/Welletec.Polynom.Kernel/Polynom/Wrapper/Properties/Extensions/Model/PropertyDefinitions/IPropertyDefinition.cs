// Stand-in for the catalogue engine: IPropertyDefinition, the property definition contract of the property model (PropertyDefinitions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropertyDefinition
    {
    }
}
