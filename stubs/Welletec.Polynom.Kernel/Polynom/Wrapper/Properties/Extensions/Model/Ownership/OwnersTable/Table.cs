// Stand-in for the catalogue engine: Table, the owners table: one row per owner its row source gives, a column per property qualifier its column source gives (Ownership.OwnersTable). Not the real engine.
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
        private readonly List<ITableRow> _rows = new List<ITableRow>();

        public Table(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IOwnersTableRowSource rowSource,
            IOwnersTableColumnSource columnSource, ICheckProtectionCallback checkProtectionCallback)
        {
            _rowSource = rowSource;
            var propertyQualifiers = columnSource.PropertyQualifiers.ToList();
            ((ModelCollection<IPropertyQualifier>)TableColumns.PropertyQualifiers).Assign(propertyQualifiers);
            ((ModelCollection<ITableColumn>)TableColumns.Columns).Assign(propertyQualifiers.Select(propertyQualifier => new TableColumn(this, propertyQualifier)).ToList());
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
            var row = _rows.FirstOrDefault(existing => existing.Owner == owner);
            if (row == null)
            {
                row = ModelObjectProxy.Create<ITableRow>();
                ModelObjectProxy.Assign(row, nameof(ITableRow.Owner), owner);
                // A cell a column, holding the owner's value for the column's property qualifier.
                var cells = Columns.Select(column => Cell(column, values.GetValueOrDefault(column.PropertyQualifier)?.PropertyValue)).ToList();
                ModelObjectProxy.Assign(row, nameof(ITableRow.Cells), new ModelObjectProxy.Shown<ITableCell>(() => cells));
                _rows.Add(row);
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
            _rows.Clear();
            _subscribedData.Clear();
            Initialized = false;
        }

        public void ApplySort()
        {
            ShowRows();
        }

        public void ApplyFilters()
        {
            ShowRows();
        }

        /// <summary> The values in the cells of <paramref name="column"/>, a row's each, nothing for an empty cell. </summary>
        internal IEnumerable<IPropertyValue> ColumnValues(ITableColumn column)
        {
            return _rows.Select(row => ValueOf(row, column));
        }

        /// <summary>
        /// The visible rows: those whose cells hold the filter values of the filtered columns, ordered by the sorted columns
        /// in their order (an empty cell first), else in the order they were added.
        /// </summary>
        private void ShowRows()
        {
            var shown = _rows.Where(row => Columns.Where(column => column.IsFiltered)
                .All(column => Equals(ValueOf(row, column)?.ToProxy(), column.FilterCellValue.PropertyValue.ToProxy()))).OrderBy(_ => 0);
            foreach (var column in Columns.Where(column => column.OrderType != OrderType.None))
            {
                shown = column.OrderType == OrderType.Asc ? shown.ThenBy(row => SortKey(row, column)) : shown.ThenByDescending(row => SortKey(row, column));
            }

            ((ModelCollection<ITableRow>)VisibleRows).Assign(shown.ToList());
        }

        /// <summary> What a cell is sorted by: its value's own value where that compares (a number, a text), else its text. </summary>
        private static object SortKey(ITableRow row, ITableColumn column)
        {
            var proxy = ValueOf(row, column)?.ToProxy();
            return proxy?.GetType().GetProperty("Value")?.GetValue(proxy) as IComparable ?? proxy?.AsString();
        }

        private static IPropertyValue ValueOf(ITableRow row, ITableColumn column)
        {
            return row.Cells.First(cell => cell.Column == column).PropertyValue;
        }

        private static ITableCell Cell(ITableColumn column, IPropertyValue value)
        {
            var cell = ModelObjectProxy.Create<ITableCell>();
            ModelObjectProxy.Assign(cell, nameof(ITableCell.Column), column);
            ModelObjectProxy.Assign(cell, nameof(ITableCell.PropertyValue), value);
            ModelObjectProxy.Assign(cell, nameof(ITableCell.MeasureUnit), column.MeasureUnit);
            return cell;
        }
    }
}
