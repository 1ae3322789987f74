// Stand-in for the catalogue engine: a table property value, its rows of values and its columns. Not the real engine.
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation
{
    public class TablePropertyValueProxy : PropertyValueProxy
    {
        public TablePropertyValueProxy(IAbstractValue[][] value, ITablePropertyValueColumn[] columns, ICommonModelRegistry commonModelRegistry, IPropertyDefinitionMetadata metadata)
            : base(PropertyDefinitionType.Table, commonModelRegistry, metadata)
        {
            Value = value ?? Array.Empty<IAbstractValue[]>();
            Columns = columns ?? Array.Empty<ITablePropertyValueColumn>();
        }

        /// <summary> The rows, each a value per column. </summary>
        public IAbstractValue[][] Value { get; }

        public ITablePropertyValueColumn[] Columns { get; }

        public override string AsString()
        {
            return string.Join("\n", Value.Select(row => string.Join(";", row.Select(cell => cell?.ToString()))));
        }
    }
}
