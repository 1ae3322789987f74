/*
 * Converts a wrapper table property value into a client one, building the table's rows and a
 * column list that the row mapper fills as it walks each row's cells.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values.Table
{
    public static class TablePropertyValueMapper
    {
        public static void Map(this ITablePropertyValue dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue source, IPropertyValueContainer container)
        {
            if (source == null) return;

            PropertyValueRefMapper.Map(dest, source, container);
            dest.Value = new TableValue() { Rows = []};
            // The first row's cell count sets the column count; for example, rows of 4 cells give
            // 4 null slots, and each slot is later named by the first property value in that
            // column.
            if (source.Value.FirstOrDefault() != null)
                dest.Value.Columns = Enumerable.Repeat((Interfaces.Models.Base.IIdentifiableObject)null, source.Value.First().Length).ToList();
            foreach (var row in source.Rows)
            {
                // row.Position picks that row's cells out of the value grid.
                dest.Value.Rows.Add(row.ToTablePropertyRow(source.Value[row.Position], container, dest.Value.Columns));
            }
        }

        public static ITablePropertyValue ToTablePropertyValueRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITablePropertyValue source, IPropertyValueContainer container)
        {
            if (source == null) return new TablePropertyValue();

            TablePropertyValue dest = new();
            dest.Map(source, container);
            // Only a mapped, non-null value is registered in the container, and only after its
            // rows are built.
            container.Values.Add(dest);
            return dest;
        }
    }
}
