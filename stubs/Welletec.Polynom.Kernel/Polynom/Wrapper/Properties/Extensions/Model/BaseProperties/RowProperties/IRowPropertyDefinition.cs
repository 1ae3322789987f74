// Stand-in for the catalogue engine: IRowPropertyDefinition, the row property definition contract of the property model (BaseProperties.RowProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties
{
    public interface IRowPropertyDefinition
    {
    }
}
