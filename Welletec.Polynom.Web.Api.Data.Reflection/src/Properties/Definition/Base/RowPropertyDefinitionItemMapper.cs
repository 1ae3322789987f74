/*
 * Copies a row definition item from the wrapper interface onto the web model. It runs the shared
 * identity, id and write-access mappers on the same pair, then copies Position.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

public static class RowPropertyDefinitionItemMapper
{
    public static void Map(this IRowPropertyDefinitionItem dest, PolynomApi.IRowPropertyDefinitionItem source)
    {
        // A null source is a no-op, so dest keeps whatever values it already held and no exception
        // is raised.
        if (source is null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        dest.Position = source.Position;
    }
}
