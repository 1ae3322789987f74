/*
 * Builds a filter column that holds only a display name and the absolute code of the source
 * property's definition. Unlike the element-factory column, it carries no index. The To method
 * creates a new column and delegates to Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using IContractPropertySource = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class FactoryFilterColumnMapper
{
    public static void Map(this IFactoryFilterColumn dest, IContractPropertySource source)
    {
        if (source == null)
            return;

        dest.Name = source.DisplayName;
        // The absolute code is read through PropertySource and Definition, so both must be present
        // on the source.
        dest.AbsoluteCode = source.PropertySource.Definition.AbsoluteCode;
    }

    public static IFactoryFilterColumn? ToFactoryFilterColumnMapper(this IContractPropertySource source)
    {
        if (source == null)
            return null;

        var result = new FactoryFilterColumn();
        Map(result, source);
        return result;
    }
}
