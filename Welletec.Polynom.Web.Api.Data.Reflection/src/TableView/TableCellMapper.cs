/*
 * Converts a wrapper table cell into the client cell, copying write access and access control and
 * turning its property value into a reference resolved through the supplied value container.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using ITableCell = Welletec.Polynom.Web.Api.Client.Interfaces.ITableCell;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    public static class TableCellMapper
    {
        public static void Map(this ITableCell dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableCell source, IPropertyValueContainer container)
        {
            // A null source leaves the new cell unfilled, and ToTableCell still returns it.
            if (source == null)
                return;
            // No IdentifiableObjectMapper call is made for cells.
            HaveWriteAccessMapper.Map(dest, source);
            AccessControlObjectMapper.Map(dest, source);
            dest.PropertyValue = source.PropertyValue.ToIdentifiableObjectRef(container);
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableCell ToTableCell(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableCell source, IPropertyValueContainer container)
        {
            var item = new TableCell();
            item.Map(source, container);
            return item;
        }
    }
}
