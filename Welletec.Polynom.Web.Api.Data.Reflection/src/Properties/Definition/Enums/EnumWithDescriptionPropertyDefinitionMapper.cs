/*
 * Fills an enumeration definition with description by running RowPropertyDefinitionMapper only. It
 * adds no members and is the base step used by EnumStringPropertyDefinitionMapper.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumWithDescriptionPropertyDefinitionMapper
{
    public static void Map(this IEnumWithDescriptionPropertyDefinition dest, PolynomApi.IEnumWithDescriptionPropertyDefinition source)
    {
        if (source is null)
            return;

        RowPropertyDefinitionMapper.Map(dest, source);
    }
}
