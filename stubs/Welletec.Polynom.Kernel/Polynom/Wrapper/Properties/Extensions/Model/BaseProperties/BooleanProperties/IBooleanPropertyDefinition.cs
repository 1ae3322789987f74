// Stand-in for the catalogue engine: IBooleanPropertyDefinition, the boolean property definition contract of the property model (BaseProperties.BooleanProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties
{
    public interface IBooleanPropertyDefinition
    {
    }
}
