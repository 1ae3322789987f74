// Stand-in for the catalogue engine: Table, the owners table: one row per owner its row source gives (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.RowSource;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public class Table : ITable
    {
        private readonly IOwnersTableRowSource _rowSource;
        private readonly List<List<Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>>>> _subscribedData =
            new List<List<Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>>>>();
        private readonly ITable _data = ModelObjectProxy.Create<ITable>();

        public Table(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IOwnersTableRowSource rowSource,
            IOwnersTableColumnSource columnSource, ICheckProtectionCallback checkProtectionCallback)
        {
            _rowSource = rowSource;
        }

        public short TypeId => _data.TypeId;

        public int ObjectId => _data.ObjectId;

        public bool IsAlive => _data.IsAlive;

        public CoreObjectStorageType StorageType => Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.InMemory;

        public bool WriteAccess => IsAlive;

        public ITableColumns TableColumns { get; } = ModelObjectProxy.Create<ITableColumns>();

        public IModelCollection<ITableColumn> Columns => TableColumns.Columns;

        public IModelCollection<IPropertyQualifier> DefaultColumnsPropertyQualifiers => TableColumns.PropertyQualifiers;

        public ITableRows TableRows { get; } = ModelObjectProxy.Create<ITableRows>();

        public IModelCollection<ITableRow> VisibleRows => TableRows.VisibleRows;

        public int RowsCount => VisibleRows.Count();

        public IPropertyOwnerScope ConstraintScope { get; set; }

        /// <summary> True once the rows of the row source were added. </summary>
        public bool Initialized { get; set; }

        public void SignAllDerived()
        {
        }

        public ITableRow AddTableRow(IPropertyOwner owner, Dictionary<IPropertyQualifier, IAssignedPropValue> values, ScopeTemporaryCacheInformation scopeTempInfo)
        {
            var row = TableRows[owner];
            if (row == null)
            {
                row = ModelObjectProxy.Create<ITableRow>();
                ModelObjectProxy.Assign(row, nameof(ITableRow.Owner), owner);
                ModelObjectProxy.Assign(row, "Values", values);
                ((ModelCollection<ITableRow>)VisibleRows).Assign(VisibleRows.Append(row));
            }

            Initialized = true;
            return row;
        }

        /// <summary> Keeps the values the rows were made from, so that the table follows them. </summary>
        public void Subscribe(List<Dictionary<IPropertyValueOwnerData, Tuple<IPropertyOwner, Dictionary<IPropertyQualifier, IAssignedPropValue>>>> historicalOwnerData)
        {
            _subscribedData.Add(historicalOwnerData);
        }

        /// <summary> Adds a row for each live owner of the row source that has none. </summary>
        public void Refresh()
        {
            foreach (var owner in _rowSource.Items.OfType<IPropertyOwner>().Where(owner => owner.IsAlive))
            {
                AddTableRow(owner, new Dictionary<IPropertyQualifier, IAssignedPropValue>(), null);
            }
        }

        public void Reset()
        {
            ((ModelCollection<ITableRow>)VisibleRows).Assign(Enumerable.Empty<ITableRow>());
            _subscribedData.Clear();
            Initialized = false;
        }

        /// <summary> Rows keep the order they were added in: the stand-in has no sort set. </summary>
        public void ApplySort()
        {
        }

        /// <summary> Every row stays visible: the stand-in's columns have no filter set. </summary>
        public void ApplyFilters()
        {
        }
    }
}
