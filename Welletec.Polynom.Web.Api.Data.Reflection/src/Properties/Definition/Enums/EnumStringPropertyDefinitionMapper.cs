/*
 * Converts a string enumeration property definition. Unlike the bool, double and int variants, it
 * goes through EnumWithDescriptionPropertyDefinitionMapper, which then reaches
 * RowPropertyDefinitionMapper. Afterwards each wrapper item is converted to an EnumStringItem.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumStringPropertyDefinitionMapper
{
    public static void Map(this IEnumStringPropertyDefinition dest, PolynomApi.IEnumStringPropertyDefinition source)
    {
        if (source is null)
            return;

        EnumWithDescriptionPropertyDefinitionMapper.Map(dest, source);

        // The list is rebuilt on every call in source order. The ! leaves null items in place as
        // null entries, and a null Items collection throws ArgumentNullException.
        dest.Items = source.Items.Select(i => i.ToEnumStringItem()!).ToList();
    }

    public static IEnumStringPropertyDefinition? ToEnumStringPropertyDefinition(this PolynomApi.IEnumStringPropertyDefinition? source)
    {
        if (source is null)
            return null;

        var result = new EnumStringPropertyDefinition();
        result.Map(source);
        return result;
    }
}
