// Stand-in for the catalogue engine: IDoublePropertyDefinition, the double property definition contract of the property model (BaseProperties.NumericProperties.DoubleProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties.DoubleProperties
{
    public interface IDoublePropertyDefinition
    {
    }
}
