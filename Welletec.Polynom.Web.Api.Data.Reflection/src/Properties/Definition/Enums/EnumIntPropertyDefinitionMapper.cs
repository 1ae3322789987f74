/*
 * Map and ToEnumIntPropertyDefinition work as a pair: the converter allocates an
 * EnumIntPropertyDefinition and hands it to Map. Map first fills the members shared by all row
 * definitions, then rebuilds the item list by converting each wrapper item through
 * EnumIntItemMapper.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

/// <summary>
/// Fills the web model for an integer enumeration definition, the row definition members plus its
/// items.
/// </summary>
public static class EnumIntPropertyDefinitionMapper
{
    public static void Map(this IEnumIntPropertyDefinition dest, PolynomApi.IEnumIntPropertyDefinition source)
    {
        if (source is null)
            return;

        RowPropertyDefinitionMapper.Map(dest, source);

        // Assignment replaces the whole list, so items from an earlier mapping do not survive.
        // Items keep their source order. A null wrapper item becomes a null entry despite the !,
        // and a null Items collection makes Select throw.
        dest.Items = source.Items.Select(i => i.ToEnumIntItem()!).ToList();
    }

    public static IEnumIntPropertyDefinition? ToEnumIntPropertyDefinition(this PolynomApi.IEnumIntPropertyDefinition? source)
    {
        // With a null source the method returns null without creating a model.
        if (source is null)
            return null;

        var result = new EnumIntPropertyDefinition();
        result.Map(source);
        return result;
    }
}
