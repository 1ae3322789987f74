/*
 * Maps an enumeration property definition by delegating entirely to
 * SimpleRowPropertyDefinitionMapper. That mapper in turn delegates to RowPropertyDefinitionMapper.
 * ToEnumPropertyDefinition creates a new EnumPropertyDefinition and fills it this way, or returns
 * null for a null source.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumPropertyDefinitionMapper
{
    public static void Map(this IEnumPropertyDefinition dest, PolynomApi.IEnumPropertyDefinition source)
    {
        if (source is null)
            return;

        // No items are mapped here; only the row definition members reach dest.
        SimpleRowPropertyDefinitionMapper.Map(dest, source);
    }

    public static IEnumPropertyDefinition? ToEnumPropertyDefinition(this PolynomApi.IEnumPropertyDefinition? source)
    {
        if (source is null)
            return null;

        var result = new EnumPropertyDefinition();
        result.Map(source);
        return result;
    }
}
