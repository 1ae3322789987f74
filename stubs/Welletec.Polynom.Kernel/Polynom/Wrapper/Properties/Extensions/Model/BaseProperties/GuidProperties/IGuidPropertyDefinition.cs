// Stand-in for the catalogue engine: IGuidPropertyDefinition, the guid property definition contract of the property model (BaseProperties.GuidProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties
{
    public interface IGuidPropertyDefinition
    {
    }
}
