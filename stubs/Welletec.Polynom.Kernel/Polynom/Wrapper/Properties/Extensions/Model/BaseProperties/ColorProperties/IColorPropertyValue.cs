// Stand-in for the catalogue engine: IColorPropertyValue, the color property value contract of the property model (BaseProperties.ColorProperties). Not the real engine.
using System.Drawing;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties
{
    public interface IColorPropertyValue : IPropertyValue, IModelObject
    {
        Color Color { get; }

        byte[] ToBytes();
    }
}
