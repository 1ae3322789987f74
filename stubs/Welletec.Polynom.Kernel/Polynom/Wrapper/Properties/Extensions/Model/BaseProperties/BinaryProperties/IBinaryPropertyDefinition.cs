// Stand-in for the catalogue engine: IBinaryPropertyDefinition, the binary property definition contract of the property model (BaseProperties.BinaryProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties
{
    public interface IBinaryPropertyDefinition
    {
    }
}
