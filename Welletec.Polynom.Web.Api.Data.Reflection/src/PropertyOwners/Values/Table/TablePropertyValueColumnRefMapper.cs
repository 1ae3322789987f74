/*
 * Builds a client table column from a wrapper table column. Width, owning value and formula are
 * copied directly, while type and name come from the column's table definition column. The measure
 * unit and the definition column are turned into references through the shared container.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Table;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using ITablePropertyValueColumn = Welletec.Polynom.Web.Api.Client.Interfaces.ITablePropertyValueColumn;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values.Table
{
    public static class TablePropertyValueColumnRefMapper
    {
        public static void Map(this ITablePropertyValueColumn dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValueColumn source, IPropertyValueContainer container)
        {
            if (source == null) return;

            dest.Map(source);
            dest.Width = source.Width;
            // The cast goes by the enums' underlying numbers, so both property type enums must
            // keep the same numbering; the definition column, its property source and its
            // definition must all be non-null here.
            dest.Type = (PropertyType)source.TablePropertyDefinitionColumn.PropertySource.Definition.Type;
            dest.Name = source.TablePropertyDefinitionColumn.DisplayName;
            dest.OwnerValue = IdentifiableObjectMapper.ToIdentifiableObject(source.OwnerValue);
            dest.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
            dest.TablePropertyDefinitionColumn = source.TablePropertyDefinitionColumn.ToTablePropertyDefinitionColumnRef(container);
            dest.Formula = source.Formula.ToIdentifiableObject();
        }

        public static ITablePropertyValueColumn ToTablePropertyValueColumn(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValueColumn source, IPropertyValueContainer container)
        {
            // There is no null check here: for a null source Map returns at once, so the caller
            // gets a default column.
            TablePropertyValueColumn dest = new();
            dest.Map(source, container);
            return dest;
        }
    }
}
