// Stand-in for the catalogue engine: ITablePropertyDefinitionColumn, the table property definition column contract of the property model (BaseProperties.TableProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyDefinitionColumn
    {
    }
}
