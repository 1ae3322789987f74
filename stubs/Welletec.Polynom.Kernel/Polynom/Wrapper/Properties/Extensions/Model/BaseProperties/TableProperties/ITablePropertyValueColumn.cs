// Stand-in for the catalogue engine: ITablePropertyValueColumn, the table property value column contract of the property model (BaseProperties.TableProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValueColumn
    {
    }
}
