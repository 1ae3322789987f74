/*
 * Builds the column descriptors of a filter table from contract property sources. Each column
 * takes its index, display name and the absolute code of the source's property definition. The To
 * method creates a new column and delegates to Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class ElementFactoryFilterTableColumnMapper
{
    public static void Map(this IElementFactoryFilterTableColumn dest, IContractPropertySource source)
    {
        if (source == null)
            return;

        // The column index is the source's object id, not a position in the table.
        dest.Index = source.ObjectId;
        dest.Name = source.DisplayName;
        // Relies on PropertySource and its Definition being present. The absolute code is read
        // from the definition rather than from the contract property source itself.
        dest.AbsoluteCode = source.PropertySource!.Definition!.AbsoluteCode;
    }

    public static IElementFactoryFilterTableColumn? ToElementFactoryFilterTableColumn(this IContractPropertySource source)
    {
        // A null source gives null, not an empty column.
        if (source == null)
            return null;

        var result = new ElementFactoryFilterTableColumn();
        Map(result, source);
        return result;
    }
}
