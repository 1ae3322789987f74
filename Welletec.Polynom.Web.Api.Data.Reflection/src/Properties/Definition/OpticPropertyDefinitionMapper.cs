/*
 * Converts a wrapper optic property definition into the web model. Map applies only the general
 * definition mapping, and ToOpticPropertyDefinition allocates the model and runs Map on it.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

public static class OpticPropertyDefinitionMapper
{
    public static void Map(this IOpticPropertyDefinition dest, PolynomApi.IOpticPropertyDefinition source)
    {
        if (source is null)
            return;

        // Only the members set by PropertyDefinitionMapper are filled.
        PropertyDefinitionMapper.Map(dest, source);
    }

    public static IOpticPropertyDefinition? ToOpticPropertyDefinition(this PolynomApi.IOpticPropertyDefinition? source)
    {
        // A null source returns null without creating a model.
        if (source is null)
            return null;

        var result = new OpticPropertyDefinition();
        result.Map(source);
        return result;
    }
}
