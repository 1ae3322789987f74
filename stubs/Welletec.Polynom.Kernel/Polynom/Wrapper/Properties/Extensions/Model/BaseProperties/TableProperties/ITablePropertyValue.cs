// Stand-in for the catalogue engine: ITablePropertyValue, the table property value contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValue : Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue, IFormulaAppointer
    {
        IPropertyValueOwner Owner { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow> Rows { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyValueColumn> Columns { get; }

        IPropertyQualifier Qualifier { get; }

        ITablePropertyRow AddRow();

    }
}
