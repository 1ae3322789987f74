// Stand-in for the catalogue engine: IEnumIntPropertyValue, the enum int property value contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntPropertyValue
    {
    }
}
