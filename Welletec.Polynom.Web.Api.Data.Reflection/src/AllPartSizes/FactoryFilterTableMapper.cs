/*
 * Maps a wrapper element-factory table into a factory filter-table model. The shared mappers set
 * identity, absolute code and name. Then one column per core contract property source is added
 * through FactoryFilterColumnMapper.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class FactoryFilterTableMapper
{
    public static void Map(this IFactoryFilterTable dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source)
    {
        if (source == null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);

        // Columns are appended in source order to the existing Columns list, one per core property
        // source.
        foreach (var column in source.CoreContractPropertySources)
        {
            dest.Columns.Add(column.ToFactoryFilterColumnMapper());
        }
    }

    public static IFactoryFilterTable? ToFactoryFilterTable(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTable source)
    {
        if (source == null)
            return null;

        var result = new FactoryFilterTable();
        Map(result, source);
        return result;
    }
}
