// Stand-in for the catalogue engine: IDateTimePropertyValue, the date time property value contract of the property model (BaseProperties.DateTimeProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties
{
    public interface IDateTimePropertyValue
    {
    }
}
