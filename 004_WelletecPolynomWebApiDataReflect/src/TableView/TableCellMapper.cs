using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.PropertyOwners.Container;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Models.TableView;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using ITableCell = Welletec.Polynom.Web.Api.Data.Interfaces.Models.TableView.ITableCell;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    /// Maps one table cell, with its value sent as a reference resolved through the given
    /// container.
    /// </summary>
    public static class TableCellMapper
    {
        public static void Map(this ITableCell dest, Welletec.Polynom.Api.ITableCell source, IPropertyValueContainer container)
        {
            // A null cell leaves the destination unchanged.
            if (source == null)
                return;
            // Write access comes from the shared mapper first, then the access-control fields.
            dest.Map((IHaveWriteAccess) source);
            AccessControlObjectMapper.Map(dest, source);
            // The container collects referenced values, so the same value appears once in the
            // response and cells point to it.
            dest.PropertyValue = source.PropertyValue.ToIdentifiableObjectRef(container);
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableCell ToTableCell(this Welletec.Polynom.Api.ITableCell source, IPropertyValueContainer container)
        {
            var item = new TableCell();
            item.Map(source, container);
            return item;
        }
    }
}
