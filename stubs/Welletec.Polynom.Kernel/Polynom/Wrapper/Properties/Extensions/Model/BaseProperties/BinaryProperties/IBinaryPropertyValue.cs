// Stand-in for the catalogue engine: IBinaryPropertyValue, the binary property value contract of the property model (BaseProperties.BinaryProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties
{
    public interface IBinaryPropertyValue
    {
    }
}
