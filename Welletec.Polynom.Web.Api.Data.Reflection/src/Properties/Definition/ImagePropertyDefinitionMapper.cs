/*
 * Converts a wrapper image property definition into the web model. Map copies only what
 * PropertyDefinitionMapper sets, and ToImagePropertyDefinition creates the model and fills it
 * through Map.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class ImagePropertyDefinitionMapper
{
    public static void Map(this IImagePropertyDefinition dest, PolynomApi.IImagePropertyDefinition source)
    {
        if (source is null)
            return;

        // No image-specific members are mapped here.
        PropertyDefinitionMapper.Map(dest, source);
    }

    public static IImagePropertyDefinition? ToImagePropertyDefinition(this PolynomApi.IImagePropertyDefinition? source)
    {
        // Returns null for a null source, before allocating anything.
        if (source is null)
            return null;

        var result = new ImagePropertyDefinition();
        result.Map(source);
        return result;
    }
}
