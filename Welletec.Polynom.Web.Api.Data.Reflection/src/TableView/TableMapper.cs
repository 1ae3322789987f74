/*
 * Builds the client view of a wrapper table: one page of rows, all columns, the shared collections
 * of definitions, measure entities, measure units and property values they refer to, and the
 * paging totals. ToTable creates the Table and calls Map, which passes dest as the container to
 * both MapRows and MapColumns. MapRows must run first because it fills the set of property-value
 * ids that MapColumns uses to choose which unique cell values to resolve.
 */
using System;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using ITable = Welletec.Polynom.Web.Api.Client.Interfaces.ITable;
using ITableRow = Welletec.Polynom.Web.Api.Client.Interfaces.ITableRow;
using ITableColumn = Welletec.Polynom.Web.Api.Client.Interfaces.ITableColumn;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.TableView
{
    /// <summary>
    ///     Маппинг таблицы к модели
    /// </summary>
    public static class TableMapper
    {
        /// <summary>
        ///     Маппинг
        /// </summary>
        public static void Map(this ITable dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable source, int pageNumber, int pageSize,
            bool viewApplicableOnly = false)
        {
            if (source == null)
                return;
            AccessControlObjectMapper.Map(dest, source);
            // The rows and columns add the definitions, measures and values they refer to.
            dest.Definitions = new AblePropertyDefinitions();
            dest.MeasureEntities = new AbleMeasureEntities();
            dest.MeasureUnits = new AbleMeasureUnits();
            dest.Values = new AblePropertyValues();
            // Collects the id of every property value met in the mapped rows. ref passes this same
            // set to each row.
            var propertyValueIds = new HashSet<Guid>();
            dest.Rows = MapRows(source, pageNumber, pageSize, viewApplicableOnly, ref propertyValueIds, dest);
            dest.Columns = MapColumns(source, propertyValueIds, dest);
            // Page 0 is reported as page 1. PageSize reports how many rows were actually returned,
            // which can be fewer than requested when forbidden rows are skipped.
            dest.PageNumber = pageNumber == 0 ? 1 : pageNumber;
            dest.PageSize = dest.Rows.Count;
            dest.TotalCount = source.RowsCount;
            // Without a positive page size TotalPages is not assigned. Example: 45 rows at page
            // size 20 gives ceil(2.25) = 3 pages.
            if (pageSize > 0)
                dest.TotalPages = (int) Math.Ceiling((double) dest.TotalCount / pageSize);
        }

        /// <summary>
        ///     Маппинг строк
        /// </summary>
        public static List<ITableRow> MapRows(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable source, int pageNumber, int pageSize, bool viewApplicableOnly,
            ref HashSet<Guid> propertyValueIds, IPropertyOwnerContainer container)
        {
            var rows = new List<ITableRow>();
            // Paging applies only when both values are positive; otherwise every source row is
            // mapped. For example, page 3 of size 20 takes 20 rows starting at index 40.
            if (pageNumber >= 1 && pageSize > 0)
            {
                foreach (var sourceRow in source.Rows.GetRange((pageNumber - 1) * pageSize, pageSize))
                {
                    // Forbidden rows are dropped only when viewApplicableOnly is set; otherwise
                    // they are mapped like the rest.
                    if (TableRowMapper.IsForbidden(sourceRow) && viewApplicableOnly)
                        continue;
                    var row = sourceRow.ToTableRow(ref propertyValueIds, container);
                    // ToTableRow returns null for a null source row, and such rows are left out.
                    if (row != null)
                        rows.Add(row);
                }
            }
            else
            {
                foreach (var sourceRow in source.Rows)
                {
                    if (TableRowMapper.IsForbidden(sourceRow) && viewApplicableOnly)
                        continue;
                    var row = sourceRow.ToTableRow(ref propertyValueIds, container);
                    if (row != null)
                        rows.Add(row);
                }
            }

            return rows;
        }


        /// <summary>
        ///     Маппинг колонок
        /// </summary>
        public static List<ITableColumn>
            MapColumns(Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable source, HashSet<Guid> propertyValueIds, IPropertyOwnerContainer container)
        {
            var columns = new List<ITableColumn>();
            foreach (var column in source.Columns)
            {
                var col = column.ToTableColumn(container);
                // Only unique cell values whose id was seen in the mapped rows are resolved.
                // Values that appear only in rows outside the page are therefore not resolved.
                foreach (var value in column.UniqueCellValues)
                {
                    var val = value.PropertyValue;
                    if (val != null && propertyValueIds.Contains(val.Id))
                    {
                        // The returned reference is not assigned to the column.
                        val.ToPropertyValueRef(container);
                    }
                }

                columns.Add(col);
            }

            return columns;
        }

        /// <summary>
        ///     Преобразование в смежную модель
        /// </summary>
        public static ITable ToTable(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITable source, int pageNumber, int pageSize,
            bool viewApplicableOnly = false)
        {
            var item = new Table();
            item.Map(source, pageNumber, pageSize, viewApplicableOnly);
            return item;
        }
    }
}
