// Stand-in for the catalogue engine: ITableCellValue, the table cell value contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableCellValue : IModelObject
    {
        IPropertyDefinition PropertyDefinition { get; }

        IPropertyValue PropertyValue { get; }

        IMeasureUnit MeasureUnit { get; }

    }
}
