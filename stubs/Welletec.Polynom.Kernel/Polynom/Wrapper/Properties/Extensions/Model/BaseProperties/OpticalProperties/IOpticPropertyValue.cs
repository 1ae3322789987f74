// Stand-in for the catalogue engine: IOpticPropertyValue, the optic property value contract of the property model (BaseProperties.OpticalProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties
{
    public interface IOpticPropertyValue : IPropertyValue, IModelObject
    {
        double Ambient { get; }

        double Diffuse { get; }

        double Emission { get; }

        double Shininess { get; }

        double Specularity { get; }

        double Transparency { get; }

        byte[] ToBytes();
    }
}
