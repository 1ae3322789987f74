// Stand-in for the catalogue engine: ITablePropertyDefinition, the table property definition contract of the property model (BaseProperties.TableProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyDefinition
    {
    }
}
