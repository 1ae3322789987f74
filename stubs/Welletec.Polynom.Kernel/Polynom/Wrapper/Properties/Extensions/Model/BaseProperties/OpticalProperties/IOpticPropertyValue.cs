// Stand-in for the catalogue engine: IOpticPropertyValue, the optic property value contract of the property model (BaseProperties.OpticalProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties
{
    public interface IOpticPropertyValue
    {
    }
}
