using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using ITableColumnDefinition = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView.ITableColumnDefinition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    /// Maps a column definition, with its measure unit resolved through the given container.
    /// </summary>
    public static class TableColumnDefinitionMapper
    {
        public static void Map(this ITableColumnDefinition dest, Welletec.Polynom.Api.ITableColumnDefinition source,
            IMeasureEntityContainer container)
        {
            // A null source leaves the destination unchanged.
            if (source == null)
                return;
            dest.Map((IIdentifiableObject) source);
            dest.Map((IHaveWriteAccess) source);
            dest.Map((IHaveId) source);
            // The measure unit is registered in the container and returned as a reference.
            dest.MeasureUnit = source.MeasureUnit.ToMeasureUnitRef(container);
            dest.PropertyQualifier = source.PropertyQualifier.ToPropertyQualifier();
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableColumnDefinition ToTableColumnDefinition(this Welletec.Polynom.Api.ITableColumnDefinition source,
            IMeasureEntityContainer container)
        {
            var item = new TableColumnDefinition();
            item.Map((IHaveId) source);
            return item;
        }
    }
}
