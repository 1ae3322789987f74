// Stand-in for the catalogue engine: IColorPropertyValue, the color property value contract of the property model (BaseProperties.ColorProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties
{
    public interface IColorPropertyValue
    {
    }
}
