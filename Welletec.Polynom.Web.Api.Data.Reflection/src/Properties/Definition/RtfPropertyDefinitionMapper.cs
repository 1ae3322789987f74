/*
 * Converts a wrapper rich text property definition into the web model. Map copies only the general
 * definition members, and ToRtfPropertyDefinition allocates an RtfPropertyDefinition and fills it
 * through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class RtfPropertyDefinitionMapper
{
    public static void Map(this IRtfPropertyDefinition dest, PolynomApi.IRtfPropertyDefinition source)
    {
        if (source is null)
            return;

        // No rich-text-specific members are copied here.
        PropertyDefinitionMapper.Map(dest, source);
    }

    public static IRtfPropertyDefinition? ToRtfPropertyDefinition(this PolynomApi.IRtfPropertyDefinition? source)
    {
        // Null in, null out.
        if (source is null)
            return null;

        var result = new RtfPropertyDefinition();
        result.Map(source);
        return result;
    }
}
