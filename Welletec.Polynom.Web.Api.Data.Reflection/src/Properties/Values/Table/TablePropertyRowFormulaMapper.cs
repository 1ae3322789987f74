/*
 * Wraps a wrapper formula together with the table cell coordinates it applies to. The formula is
 * kept as an identity reference. The column and row numbers are stored exactly as passed, with no
 * range check.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Values.Table;

public static class TablePropertyRowFormulaMapper
{
    public static void Map(this ITablePropertyRowFormula dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula source, int columnNumber, int rowNumber)
    {
        // Returning early also skips the coordinates, so a null formula leaves Formula,
        // ColumnNumber and RowNumber at their defaults.
        if (source is null)
        {
            return;
        }

        dest.Formula = source.ToIdentifiableObject();
        dest.ColumnNumber = columnNumber;
        dest.RowNumber = rowNumber;
    }

    public static ITablePropertyRowFormula ToTablePropertyRowFormula(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormula source, int columnNumber, int rowNumber)
    {
        var target = new TablePropertyRowFormula();
        target.Map(source, columnNumber, rowNumber);

        return target;
    }
}
