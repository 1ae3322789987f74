// Stand-in for the catalogue engine: ITableColumn, the table column contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableColumn : IModelObject
    {
        ITableCellValue FilterCellValue { get; set; }

        IMeasureUnit MeasureUnit { get; }

        IPropertyDefinition Definition { get; }

        OrderType OrderType { get; set; }

        IContract Contract { get; }

        string DisplayName { get; }

        ITable Table { get; }

        System.Collections.Generic.IEnumerable<ITableCellValue> UniqueCellValues { get; }

        bool IsFiltered { get; }

        IPropertyQualifier PropertyQualifier { get; }

        void ClearFilter();
    }
}
