// Stand-in for the catalogue engine: ITable, the table contract of the property model (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITable : IModelObject
    {
        void ApplySort();

        IModelCollection<ITableColumn> Columns { get; }

        ITableColumns TableColumns { get; }

        void ApplyFilters();

        IPropertyOwnerScope ConstraintScope { get; set; }

        IModelCollection<ITableRow> VisibleRows { get; }

        int RowsCount { get; }

        IModelCollection<IPropertyQualifier> DefaultColumnsPropertyQualifiers { get; }

        bool Initialized { get; set; }

        void Refresh();

        ITableRow AddTableRow(IPropertyOwner owner, Dictionary<IPropertyQualifier, IAssignedPropValue> values, ScopeTemporaryCacheInformation scopeTempInfo);

        ITableRows TableRows { get; }

        void Reset();

        void Subscribe(List<Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>>> historicalOwnerData);

    }
}
