/*
 * Builds filter row models from catalogue table rows: the extension creates an empty row and fills
 * it through Map, which delegates to the shared absolute-code mapper.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

/// <summary>
/// Filter rows carry only their absolute code.
/// </summary>
public static class ElementFactoryFilterTableRowMapper
{
    public static void Map(this IElementFactoryFilterTableRow dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow source)
    {
        // A null source leaves the row untouched.
        if (source == null)
            return;

        // Unlike ElementFactoryTableRowMapper, no identity or property owner references are copied
        // here.
        HaveAbsoluteCodeMapper.Map(dest, source);
    }

    public static IElementFactoryFilterTableRow? ToElementFactoryFilterTableRow(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow source)
    {
        // Null in gives null out, rather than an empty row.
        if (source == null)
            return null;

        var result = new ElementFactoryFilterTableRow();
        Map(result, source);
        return result;
    }
}
