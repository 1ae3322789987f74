/*
 * Maps an enumeration definition item through the simple row item mapping: identity, id, write
 * access, position and Value. It sets nothing of its own. ToEnumPropertyDefinitionItem creates a
 * new EnumPropertyDefinitionItem and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumPropertyDefinitionItemMapper
{
    public static void Map(this IEnumPropertyDefinitionItem dest, PolynomApi.IEnumPropertyDefinitionItem source)
    {
        if (source is null)
            return;

        // All members come from SimpleRowPropertyDefinitionItemMapper, so members added to the
        // simple row item mapping show up here too.
        SimpleRowPropertyDefinitionItemMapper.Map(dest, source);
    }

    public static IEnumPropertyDefinitionItem? ToEnumPropertyDefinitionItem(this PolynomApi.IEnumPropertyDefinitionItem? source)
    {
        // A null source returns null before any model is created.
        if (source is null)
            return null;

        var result = new EnumPropertyDefinitionItem();
        result.Map(source);
        return result;
    }
}
