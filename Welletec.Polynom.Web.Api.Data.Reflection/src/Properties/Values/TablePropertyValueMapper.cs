/*
 * Converts a wrapper table property value into a client TableValue made of rows and per-column
 * cell lists. Each column is keyed by the identity of its property definition. Every
 * property-value cell goes into its column's list at the row's Position and is turned into a
 * reference registered through the shared container. Columns whose cells are all empty are dropped
 * unless they are non-dynamic. The remaining columns are then written out, each row receiving one
 * cell per column. ToTablePropertyValueRef also adds the finished value to the container's Values.
 */
using System.Linq;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System;
using System.Collections.Generic;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values;

public static class TablePropertyValueMapper
{
    public static void Map(this ITablePropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue source, IPropertyValueContainer container)
    {
        if (source is null)
        {
            return;
        }

        // The shared fields are mapped in reference form against the same container that the cell
        // references below use.
        PropertyValueRefMapper.Map(dest, source, container);

        // Later steps call Add on Rows and Columns, so TableValue must create both lists itself.
        dest.Value = new TableValue();

        // Обработка ячеек динамических колонок всех строк таблицы
        var columns = new List<IIdentifiableObject>();
        // Only non-dynamic columns are collected here. These are kept in the output even when all
        // their cells are empty.
        foreach (var column in source.Columns.Where(x => !x.TablePropertyDefinitionColumn.IsDynamic))
        {
            columns.Add(column.TablePropertyDefinitionColumn.PropertySource.Definition.ToIdentifiableObject());
        }

        // A table with no row data gets just the non-dynamic columns and no rows.
        if (source.Value.Length == 0)
        {
            dest.Value.Columns = columns;
            return;
        }

        // A new identity object is created for each lookup, so the lookups by key below only match
        // if IIdentifiableObject compares equal by content rather than by reference.
        var dynamicCellsMatrix = new Dictionary<IIdentifiableObject, List<IIdentifiableObject?>>();

        // Созданием матрицу значений динамических колонок
        foreach (var column in source.Columns)
        {
            // Each column starts with one null slot per row; for example, 3 rows give [null, null,
            // null]. Add throws if two columns produce the same definition key.
            dynamicCellsMatrix.Add(column.TablePropertyDefinitionColumn.PropertySource.Definition.ToIdentifiableObject(),
                Enumerable.Repeat<IIdentifiableObject?>(null, source.Rows.Count).ToList());
        }

        foreach (var row in source.Rows)
        {
            var target = new TablePropertyRow();
            IdentifiableObjectMapper.Map(target, row);

            target.Owner = row.Owner.ToIdentifiableObject();
            target.Position = row.Position;
            target.OwningValue = row.OwningValue.ToIdentifiableObject();

            // The row data is indexed by row.Position, so every position must be a valid index
            // into source.Value.
            foreach (var cell in source.Value[row.Position])
            {
                // Cells that are not wrapper property values are skipped, and their slots stay
                // null.
                if (cell is Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue cellValue)
                {
                    dynamicCellsMatrix.TryGetValue(cellValue.Definition.ToIdentifiableObject(), out var matrixRow);
                    // A cell whose definition matches no column, or whose row position is not
                    // below the slot count, throws DataNotFoundException.TableColumn. For example,
                    // with 3 rows, Position 3 fails the Count > Position test.
                    if (matrixRow != null && matrixRow.Count > row.Position)
                    {
                        // The cell is stored as a reference created through the container, not as
                        // a full value.
                        matrixRow[row.Position] = cellValue.ToIdentifiableObjectRef(container);
                    }
                    else
                    {
                        throw DataNotFoundException.TableColumn();
                    }
                }
            }
            dest.Value.Rows.Add(target);
        }

        // ToList materialises the keys first, so removing entries inside the loop does not change
        // the collection being enumerated. A dynamic column with all cells null is removed, while
        // a non-dynamic column stays with its null cells.
        foreach (var column in dynamicCellsMatrix.Where(kvp => kvp.Value.All(x => x is null)).Select(kvp => kvp.Key).ToList())
        {
            if (!columns.Contains(column))
            {
                dynamicCellsMatrix.Remove(column);
            }
        }

        // Columns was still empty on this path, and each column is added together with one cell
        // per row. This keeps every row's CellValues aligned with Columns index for index.
        foreach (var column in dynamicCellsMatrix.ToList())
        {
            dest.Value.Columns.Add(column.Key);
            foreach (var row in dest.Value.Rows)
            {
                // Cells are read by each row's Position, which must be below the row count for
                // every row, including rows that had no property-value cells.
                row.CellValues.Add(column.Value[row.Position]);
            }
        }
    }

    /// <summary>
    /// A null source returns an empty TablePropertyValue that is not added to the container.
    /// </summary>
    public static ITablePropertyValue ToTablePropertyValueRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue? source, IPropertyValueContainer container)
    {
        if (source is null)
        {
            return new TablePropertyValue();
        }

        var target = new TablePropertyValue();
        target.Map(source, container);

        // Only mapped, non-null table values are registered in the container's Values.
        container.Values.Add(target);

        return target;
    }
}
