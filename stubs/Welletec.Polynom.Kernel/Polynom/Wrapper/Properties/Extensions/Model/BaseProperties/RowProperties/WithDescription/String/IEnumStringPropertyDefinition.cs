// Stand-in for the catalogue engine: IEnumStringPropertyDefinition, the enum string property definition contract of the property model (BaseProperties.RowProperties.WithDescription.String). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.String
{
    public interface IEnumStringPropertyDefinition
    {
    }
}
