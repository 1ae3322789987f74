// Stand-in for the catalogue engine: ITableCellValue, the table cell value contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableCellValue
    {
        IPropertyDefinition PropertyDefinition { get; }

        IPropertyValue PropertyValue { get; }

        object MeasureUnit { get; }
    }
}
