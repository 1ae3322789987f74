// Stand-in for the catalogue engine: IStringPropertyValue, the string property value contract of the property model (BaseProperties.TextBasedProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties
{
    public interface IStringPropertyValue
    {
    }
}
