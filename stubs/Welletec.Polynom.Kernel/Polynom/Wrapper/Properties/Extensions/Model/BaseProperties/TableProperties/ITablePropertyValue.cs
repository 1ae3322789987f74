// Stand-in for the catalogue engine: ITablePropertyValue, the table property value contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValue : Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue
    {
        IPropertyValueOwner Owner { get; }

        object Rows { get; }

        object Columns { get; }

        IPropertyQualifier Qualifier { get; }

        ITablePropertyRow AddRow();
    }
}
