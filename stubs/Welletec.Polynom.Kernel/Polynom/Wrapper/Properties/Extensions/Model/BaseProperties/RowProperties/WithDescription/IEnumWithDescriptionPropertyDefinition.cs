// Stand-in for the catalogue engine: IEnumWithDescriptionPropertyDefinition, the enum with description property definition contract of the property model (BaseProperties.RowProperties.WithDescription). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription
{
    public interface IEnumWithDescriptionPropertyDefinition
    {
    }
}
