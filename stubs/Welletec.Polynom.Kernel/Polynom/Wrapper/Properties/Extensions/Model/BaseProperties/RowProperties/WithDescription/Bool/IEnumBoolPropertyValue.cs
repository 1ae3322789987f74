// Stand-in for the catalogue engine: IEnumBoolPropertyValue, the enum bool property value contract of the property model (BaseProperties.RowProperties.WithDescription.Bool). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Bool
{
    public interface IEnumBoolPropertyValue
    {
    }
}
