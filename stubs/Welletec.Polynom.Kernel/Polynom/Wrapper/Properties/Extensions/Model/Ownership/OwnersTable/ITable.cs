// Stand-in for the catalogue engine: ITable, the table contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITable
    {
        void ApplySort();

        object Columns { get; }

        IModelCollection<ITableColumn> TableColumns { get; }

        void ApplyFilters();

        IPropertyOwnerScope ConstraintScope { get; set; }

        object VisibleRows { get; }

        int RowsCount { get; }

        IModelCollection<IPropertyQualifier> DefaultColumnsPropertyQualifiers { get; }

        bool Initialized { get; }

        void Refresh();

        ITableRow AddTableRow(object owner, object item2, ScopeTemporaryCacheInformation scopeTempInfo);

        IModelCollection<ITableRow> TableRows { get; }

        void Reset();

        void Subscribe(object historicalOwnerData);
    }
}
