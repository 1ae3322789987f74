using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Properties.Values.Table;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Models.Properties.Values.Table;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition.Table;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values.Table
{
    public static class TablePropertyValueColumnRefMapper
    {
        /// <summary>
        /// Copies a column's width and layout, taking its type and name from the linked definition
        /// column. Unit and definition column are added as container references.
        /// </summary>
        public static void Map(this ITablePropertyValueColumn dest, Welletec.Polynom.Api.ITablePropertyValueColumn source, IPropertyValueContainer container)
        {
            if (source == null) return;

            dest.Map(source);
            dest.Width = source.Width;
            // The type comes from the definition behind the column's property source, not from the
            // value column itself.
            dest.Type = source.TablePropertyDefinitionColumn.PropertySource.Definition.Type;
            dest.Name = source.TablePropertyDefinitionColumn.DisplayName;
            dest.OwnerValue = source.OwnerValue.ToIdentifiableObject();
            dest.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
            dest.TablePropertyDefinitionColumn = source.TablePropertyDefinitionColumn.ToTablePropertyDefinitionColumnRef(container);
            dest.Formula = source.Formula.ToIdentifiableObject();
        }

        public static ITablePropertyValueColumn ToTablePropertyValueColumn(this Welletec.Polynom.Api.ITablePropertyValueColumn source, IPropertyValueContainer container)
        {
            // There is no null check here; a null source still returns a new, unfilled column
            // because Map returns early.
            TablePropertyValueColumn dest = new();
            dest.Map(source, container);
            return dest;
        }
    }
}
