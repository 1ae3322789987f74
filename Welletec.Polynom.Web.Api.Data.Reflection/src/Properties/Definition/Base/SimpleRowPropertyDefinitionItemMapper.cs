/*
 * Maps a simple row definition item in two steps. The row item mapping sets identity, id, write
 * access and position, then this mapper copies Value.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

public static class SimpleRowPropertyDefinitionItemMapper
{
    public static void Map(this ISimpleRowPropertyDefinitionItem dest, PolynomApi.ISimpleRowPropertyDefinitionItem source)
    {
        if (source is null)
            return;

        // The base members are set first, so this mapper only needs to add Value.
        RowPropertyDefinitionItemMapper.Map(dest, source);

        dest.Value = source.Value;
    }
}
