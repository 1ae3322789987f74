// Stand-in for the catalogue engine: IOpticPropertyDefinition, the optic property definition contract of the property model (BaseProperties.OpticalProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties
{
    public interface IOpticPropertyDefinition
    {
    }
}
