// Stand-in for the catalogue engine: IImagePropertyValue, the image property value contract of the property model (BaseProperties.ImageProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties
{
    public interface IImagePropertyValue : IRawPropertyValue, IModelObject
    {
    }
}
