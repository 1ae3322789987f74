/*
 * Extends the row item mapping for enumeration items that carry a description. Row item members
 * come first, then Description is copied. It serves as the shared base step for the bool, double,
 * int and string item mappers.
 */
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition.Enums;

public static class EnumWithDescriptionItemMapper
{
    public static void Map(this IEnumWithDescriptionItem dest, PolynomApi.IEnumWithDescriptionItem source)
    {
        if (source is null)
            return;

        RowPropertyDefinitionItemMapper.Map(dest, source);

        // Description is copied as is; a null description stays null.
        dest.Description = source.Description;
    }
}
