/*
 * Converts a wrapper table column definition into the client definition. Identity, write access
 * and id come from shared mappers, the measure unit becomes a reference resolved through the given
 * measure-entity container, and the property qualifier is converted in full.
 * HierarchicalTableSettingsMapper calls ToTableColumnDefinition for each column, with the settings
 * object as that container.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using ITableColumnDefinition = Welletec.Polynom.Web.Api.Client.Interfaces.ITableColumnDefinition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class TableColumnDefinitionMapper
    {
        public static void Map(this ITableColumnDefinition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumnDefinition source,
            IMeasureEntityContainer container)
        {
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            // The unit is stored as a reference, while the qualifier on the next line is converted
            // to its own model.
            dest.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
            dest.PropertyQualifier = source.PropertyQualifier.ToPropertyQualifier();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableColumnDefinition ToTableColumnDefinition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableColumnDefinition source,
            IMeasureEntityContainer container)
        {
            var item = new TableColumnDefinition();
            item.Map(source, container);
            return item;
        }
    }
}
