/*
 * Fills a simple row property definition with exactly what RowPropertyDefinitionMapper sets; it
 * adds no members of its own and ignores a null source.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

public static class SimpleRowPropertyDefinitionMapper
{
    public static void Map(this ISimpleRowPropertyDefinition dest, PolynomApi.ISimpleRowPropertyDefinition source)
    {
        if (source is null)
            return;

        RowPropertyDefinitionMapper.Map(dest, source);
    }
}
