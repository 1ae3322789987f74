// Stand-in for the catalogue engine: ITablePropertyValueColumn, the table property value column contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyValueColumn : IModelObject
    {
        ITablePropertyValue OwnerValue { get; }

        ITablePropertyDefinitionColumn TablePropertyDefinitionColumn { get; }

        IFormula Formula { get; set; }

        IMeasureUnit MeasureUnit { get; set; }

        int Width { get; set; }

        bool IsFormulaOverriddenByNull { get; set; }

    }
}
