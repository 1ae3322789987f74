// Stand-in for the catalogue engine: IColorPropertyDefinition, the color property definition contract of the property model (BaseProperties.ColorProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties
{
    public interface IColorPropertyDefinition : IPropertyDefinition, IModelObject
    {
    }
}
