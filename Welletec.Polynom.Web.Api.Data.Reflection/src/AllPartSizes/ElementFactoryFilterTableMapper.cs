/*
 * Maps a wrapper element-factory table into a filter-table model. It first applies the shared
 * identity, absolute-code and name mappers. It then adds one column per core contract property
 * source through ElementFactoryFilterTableColumnMapper. No container is needed because columns
 * carry no property values.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class ElementFactoryFilterTableMapper
{
    public static void Map(this IElementFactoryFilterTable dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source)
    {
        if (source == null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);

        // Columns are appended in source order to whatever the Columns list already holds. Each
        // core property source yields exactly one column.
        foreach (var column in source.CoreContractPropertySources)
        {
            dest.Columns.Add(column.ToElementFactoryFilterTableColumn());
        }
    }

    public static IElementFactoryFilterTable? ToElementFactoryFilterTable(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source)
    {
        if (source == null)
            return null;

        var result = new ElementFactoryFilterTable();
        Map(result, source);
        return result;
    }
}
