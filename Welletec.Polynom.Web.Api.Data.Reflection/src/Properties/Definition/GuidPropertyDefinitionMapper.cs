/*
 * Converts a wrapper guid property definition into the web model using only the general definition
 * mapping. ToGuidPropertyDefinition creates a new GuidPropertyDefinition and fills it through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class GuidPropertyDefinitionMapper
{
    public static void Map(this IGuidPropertyDefinition dest, PolynomApi.IGuidPropertyDefinition source)
    {
        if (source is null)
            return;

        // Nothing beyond PropertyDefinitionMapper is set for this type.
        PropertyDefinitionMapper.Map(dest, source);
    }

    public static IGuidPropertyDefinition? ToGuidPropertyDefinition(this PolynomApi.IGuidPropertyDefinition? source)
    {
        // A null source yields null rather than an empty model.
        if (source is null)
            return null;

        var result = new GuidPropertyDefinition();
        result.Map(source);
        return result;
    }
}
