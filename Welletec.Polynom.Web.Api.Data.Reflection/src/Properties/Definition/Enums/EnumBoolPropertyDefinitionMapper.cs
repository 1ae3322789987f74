/*
 * Converts a boolean enumeration property definition. The row definition members are filled first,
 * then each wrapper item becomes an EnumBoolItem in a new list. ToEnumBoolPropertyDefinition
 * creates the model and runs Map on it.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumBoolPropertyDefinitionMapper
{
    public static void Map(this IEnumBoolPropertyDefinition dest, PolynomApi.IEnumBoolPropertyDefinition source)
    {
        if (source is null)
            return;

        RowPropertyDefinitionMapper.Map(dest, source);

        // Items is replaced by a fresh list on every call rather than appended to, so mapping
        // twice does not duplicate entries. The ! only silences the nullable warning: a null
        // wrapper item still ends up as a null entry, and a null Items collection makes Select
        // throw ArgumentNullException.
        dest.Items = source.Items.Select(i => i.ToEnumBoolItem()!).ToList();
    }

    public static IEnumBoolPropertyDefinition? ToEnumBoolPropertyDefinition(this PolynomApi.IEnumBoolPropertyDefinition? source)
    {
        if (source is null)
            return null;

        var result = new EnumBoolPropertyDefinition();
        result.Map(source);
        return result;
    }
}
