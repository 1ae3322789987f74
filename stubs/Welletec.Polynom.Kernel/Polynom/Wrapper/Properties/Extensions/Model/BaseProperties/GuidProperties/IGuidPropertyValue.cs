// Stand-in for the catalogue engine: IGuidPropertyValue, the guid property value contract of the property model (BaseProperties.GuidProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties
{
    public interface IGuidPropertyValue
    {
    }
}
