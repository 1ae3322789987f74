// Stand-in for the catalogue engine: IDateTimePropertyDefinition, the date time property definition contract of the property model (BaseProperties.DateTimeProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties
{
    public interface IDateTimePropertyDefinition
    {
    }
}
