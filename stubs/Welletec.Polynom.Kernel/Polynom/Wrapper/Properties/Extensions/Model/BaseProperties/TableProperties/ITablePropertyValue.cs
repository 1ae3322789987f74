// Stand-in for the catalogue engine: ITablePropertyValue, the table property value contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValue : Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue, IFormulaAppointer
    {
        IPropertyValueOwner Owner { get; }

        IModelCollection<ITablePropertyRow> Rows { get; }

        IModelCollection<ITablePropertyValueColumn> Columns { get; }

        IPropertyQualifier Qualifier { get; }

        ITablePropertyRow AddRow();

    }
}
