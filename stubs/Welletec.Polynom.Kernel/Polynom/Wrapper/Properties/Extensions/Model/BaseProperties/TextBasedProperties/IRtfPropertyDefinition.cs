// Stand-in for the catalogue engine: IRtfPropertyDefinition, the rtf property definition contract of the property model (BaseProperties.TextBasedProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties
{
    public interface IRtfPropertyDefinition
    {
    }
}
