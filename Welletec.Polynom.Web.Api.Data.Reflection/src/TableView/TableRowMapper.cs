/*
 * Converts wrapper table rows into client rows and reports whether a row's owner is forbidden.
 * While each cell is converted, the id of its property value is added to the shared set supplied
 * by TableMapper.MapRows. That set later limits the column values that get resolved.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;
using ITableRow = Welletec.Polynom.Web.Api.Client.Interfaces.ITableRow;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    ///     Маппинг строки таблицы к модели
    /// </summary>
    public static class TableRowMapper
    {
        /// <summary>
        /// Returns true only when the row's owner implements IApplicableApiObject and its
        /// Applicability is Forbidden. A null row, a null owner or an owner of another type counts
        /// as allowed.
        /// </summary>
        public static bool IsForbidden(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableRow source)
        {
            if (source?.Owner is IApplicableApiObject item)
                return item.Applicability == Applicability.Forbidden;
            return false;
        }

        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITableRow dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableRow source, ref HashSet<Guid> propertyValueIds,
            IPropertyValueContainer container)
        {
            if (source == null)
                return;
            IdentifiableObjectMapper.Map(dest, source);
            dest.Owner = source.Owner.ToClassificationObject();
            dest.AccessRight = source.GetAccessRight();
            // Cells are appended, in source order, to the list the new TableRow already has.
            // Duplicate value ids are absorbed by the HashSet.
            foreach (var cell in source.Cells)
            {
                if (cell.PropertyValue != null)
                    propertyValueIds.Add(cell.PropertyValue.Id);
                dest.Cells.Add(cell.ToTableCell(container));
            }
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITableRow ToTableRow(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITableRow source, ref HashSet<Guid> propertyValueIds,
            IPropertyValueContainer container)
        {
            // Returning null here, instead of an empty row, lets MapRows skip null source rows.
            if (source == null)
                return null;
            var item = new TableRow();
            item.Map(source, ref propertyValueIds, container);
            return item;
        }
    }
}
