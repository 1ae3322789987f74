// Stand-in for the catalogue engine: TableColumn, a column of an owners table: the values of one property qualifier in its rows (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public class TableColumn : ITableColumn
    {
        private readonly ITableColumn _data = ModelObjectProxy.Create<ITableColumn>();
        private readonly Table _table;
        private readonly IContractPropertySource _propertySource;

        public TableColumn(Table table, IContractPropertySource propertySource)
        {
            _table = table;
            _propertySource = propertySource;
        }

        public ITableCellValue FilterCellValue { get; set; }

        public IMeasureUnit MeasureUnit => _propertySource.DefaultMeasureUnit;

        public IPropertyDefinition Definition => _propertySource.GetPropertyDefinition();

        public OrderType OrderType { get; set; }

        public IContract Contract => _propertySource.Contract;

        public string DisplayName => _propertySource.DisplayName;

        public ITable Table => _table;

        /// <summary> The distinct values in the column's cells of all rows, an empty cell's as a value of nothing. </summary>
        public IEnumerable<ITableCellValue> UniqueCellValues => _table.ColumnValues(this).GroupBy(value => value?.ToProxy())
            .Select(values => new TableCellValue(values.First(), Definition, MeasureUnit, null));

        public bool IsFiltered => FilterCellValue?.PropertyValue != null;

        public IPropertyQualifier PropertyQualifier => _propertySource;

        public short TypeId => _data.TypeId;

        public int ObjectId => _data.ObjectId;

        public bool IsAlive => true;

        public CoreObjectStorageType StorageType => Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.InMemory;

        public bool WriteAccess => true;

        public void ClearFilter()
        {
            FilterCellValue = null;
        }

        public void SignAllDerived()
        {
        }
    }
}
