// Stand-in for the catalogue engine: IEnumDoublePropertyDefinition, the enum double property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Double). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Double
{
    public interface IEnumDoublePropertyDefinition
    {
    }
}
