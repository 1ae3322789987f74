// Stand-in for the catalogue engine: IDoublePropertyValue, the double property value contract of the property model (BaseProperties.NumericProperties.DoubleProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties
{
    public interface IDoublePropertyValue
    {
    }
}
