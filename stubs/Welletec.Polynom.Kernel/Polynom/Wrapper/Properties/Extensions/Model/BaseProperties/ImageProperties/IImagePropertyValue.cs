// Stand-in for the catalogue engine: IImagePropertyValue, the image property value contract of the property model (BaseProperties.ImageProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties
{
    public interface IImagePropertyValue
    {
    }
}
