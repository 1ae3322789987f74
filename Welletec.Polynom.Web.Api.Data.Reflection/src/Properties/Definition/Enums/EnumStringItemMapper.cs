/*
 * Maps a wrapper string enumeration item. The description item mapping sets the row item members
 * and Description, and then the string Value is copied. ToEnumStringItem creates a new
 * EnumStringItem and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumStringItemMapper
{
    public static void Map(this IEnumStringItem dest, PolynomApi.IEnumStringItem source)
    {
        if (source is null)
            return;

        EnumWithDescriptionItemMapper.Map(dest, source);

        dest.Value = source.Value;
    }

    public static IEnumStringItem? ToEnumStringItem(this PolynomApi.IEnumStringItem? source)
    {
        // Null in, null out, so the caller decides how to treat a missing item.
        if (source is null)
            return null;

        var result = new EnumStringItem();
        result.Map(source);
        return result;
    }
}
