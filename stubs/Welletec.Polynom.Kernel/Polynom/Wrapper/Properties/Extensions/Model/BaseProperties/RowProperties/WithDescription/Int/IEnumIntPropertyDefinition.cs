// Stand-in for the catalogue engine: IEnumIntPropertyDefinition, the enum int property definition contract of the property model (BaseProperties.RowProperties.WithDescription.Int). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.WithDescription.Int
{
    public interface IEnumIntPropertyDefinition
    {
    }
}
