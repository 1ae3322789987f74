// Stand-in for the catalogue engine: IImagePropertyDefinition, the image property definition contract of the property model (BaseProperties.ImageProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties
{
    public interface IImagePropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
