// Stand-in for the catalogue engine: IBooleanPropertyValue, the boolean property value contract of the property model (BaseProperties.BooleanProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties
{
    public interface IBooleanPropertyValue
    {
    }
}
