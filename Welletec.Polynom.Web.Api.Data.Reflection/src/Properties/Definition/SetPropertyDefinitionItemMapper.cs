/*
 * Maps a set definition item, and it maps write access only. ToSetPropertyDefinitionItem creates a
 * new SetPropertyDefinitionItem and fills it through Map, or returns null for a null source.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class SetPropertyDefinitionItemMapper
{
    public static void Map(this ISetPropertyDefinitionItem dest, PolynomApi.ISetPropertyDefinitionItem source)
    {
        if (source is null)
            return;

        // Unlike row items, no identity, id or position members are set, so a set item carries
        // write access and nothing else from the source.
        HaveWriteAccessMapper.Map(dest, source);
    }

    public static ISetPropertyDefinitionItem? ToSetPropertyDefinitionItem(this PolynomApi.ISetPropertyDefinitionItem? source)
    {
        // A null source returns null before any allocation.
        if (source is null)
            return null;

        var result = new SetPropertyDefinitionItem();
        result.Map(source);
        return result;
    }
}
