/*
 * Converts a wrapper table row into a client row by copying its identity, owner, position and
 * owning value, and turns its array of cell values into a list of cell references. While it walks
 * the cells, it also fills the caller's shared column list, so that rows mapped one after another
 * name each column from the first property value found at that index.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Common.Values;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using System.Collections.Generic;
using ITablePropertyRow = Welletec.Polynom.Web.Api.Client.Interfaces.ITablePropertyRow;
using IPropertyValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyValue;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values.Table
{
    public static class TablePropertyRowMapper
    {
        public static void Map(this ITablePropertyRow dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyRow source, IAbstractValue[] values, IPropertyValueContainer container, List<IIdentifiableObject> columns)
        {
            if (source == null) return;

            dest.Map(source);
            dest.Owner = source.Owner.ToIdentifiableObject();
            dest.Position = source.Position;
            dest.OwningValue = IdentifiableObjectMapper.ToIdentifiableObject(source.OwningValue);

            // Counts every entry, null cells included, so that cell i always pairs with
            // columns[i]; columns must hold at least as many slots as values, or the indexer
            // throws.
            int columnIndex = 0;
            foreach (var value in values)
            {
                if (value is not IPropertyValue cell) dest.CellValues.Add(null);
                else
                {
                    // Only an empty slot is filled, so the first row with a property value in a
                    // column names it and later rows leave it as it is.
                    if (columns[columnIndex] == null)
                    {
                        columns[columnIndex] = cell.Definition.ToIdentifiableObject();
                    }

                    dest.CellValues.Add(cell!.ToIdentifiableObjectRef(container));
                }

                columnIndex++;
            }
        }

        public static ITablePropertyRow ToTablePropertyRow(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyRow source,IAbstractValue[] values,IPropertyValueContainer container, List<IIdentifiableObject> columns)
        {
            // A null source yields an empty row rather than null.
            if (source == null) return new TablePropertyRow();

            TablePropertyRow dest = new();
            dest.Map(source, values, container, columns);
            return dest;
        }
    }
}
