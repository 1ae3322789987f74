// Stand-in for the catalogue engine: TableCellValue, a value of a table cell, e.g. the filter of a column (Ownership.OwnersTable). Not the real engine.
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public class TableCellValue : ITableCellValue
    {
        private readonly ITableCellValue _data = ModelObjectProxy.Create<ITableCellValue>();

        public TableCellValue(IPropertyValue propertyValue, IPropertyDefinition propertyDefinition, IMeasureUnit measureUnit, IPropertiesModelRegistry propertiesModelRegistry)
        {
            PropertyValue = propertyValue;
            PropertyDefinition = propertyDefinition;
            MeasureUnit = measureUnit;
        }

        public IPropertyValue PropertyValue { get; }

        public IPropertyDefinition PropertyDefinition { get; }

        public IMeasureUnit MeasureUnit { get; }

        public short TypeId => _data.TypeId;

        public int ObjectId => _data.ObjectId;

        public bool IsAlive => true;

        public CoreObjectStorageType StorageType => Welletec.Polynom.Engine.Core.Entity.CoreObjectStorageType.InMemory;

        public bool WriteAccess => true;

        public void SignAllDerived()
        {
        }
    }
}
