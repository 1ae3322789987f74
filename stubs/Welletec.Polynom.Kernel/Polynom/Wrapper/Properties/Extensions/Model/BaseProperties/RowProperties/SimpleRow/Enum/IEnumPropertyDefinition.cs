// Stand-in for the catalogue engine: IEnumPropertyDefinition, the enum property definition contract of the property model (BaseProperties.RowProperties.SimpleRow.Enum). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow.Enum
{
    public interface IEnumPropertyDefinition
    {
    }
}
