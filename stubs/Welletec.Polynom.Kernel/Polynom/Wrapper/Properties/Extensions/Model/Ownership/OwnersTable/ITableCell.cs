// Stand-in for the catalogue engine: ITableCell, the table cell contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableCell
    {
        IPropertyValue PropertyValue { get; }

        object MeasureUnit { get; }

        ITableColumn Column { get; }
    }
}
