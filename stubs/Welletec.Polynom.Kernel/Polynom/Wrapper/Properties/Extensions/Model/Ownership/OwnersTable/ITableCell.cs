// Stand-in for the catalogue engine: ITableCell, the table cell contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableCell : IModelObject
    {
        IPropertyValue PropertyValue { get; }

        IMeasureUnit MeasureUnit { get; }

        ITableColumn Column { get; }

    }
}
