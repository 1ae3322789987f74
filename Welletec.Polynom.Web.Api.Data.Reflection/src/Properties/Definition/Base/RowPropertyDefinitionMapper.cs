/*
 * Fills a row property definition on the web model from the wrapper one. PropertyDefinitionMapper
 * sets the general definition members, then HaveWriteAccessMapper sets write access.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

public static class RowPropertyDefinitionMapper
{
    public static void Map(this IRowPropertyDefinition dest, PolynomApi.IRowPropertyDefinition source)
    {
        // A null source returns at once and leaves dest unchanged.
        if (source is null)
            return;

        PropertyDefinitionMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }
}
