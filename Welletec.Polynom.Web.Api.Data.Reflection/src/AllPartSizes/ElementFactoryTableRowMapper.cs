/*
 * Maps a single element-factory table row. The shared base mappers copy its identity and absolute
 * code, and PropertyOwnerRefMapper, using the container, attaches the row's property-owner
 * references. ToElementFactoryTableRow creates a new row and returns null for a null source.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class ElementFactoryTableRowMapper
{
    public static void Map(this IElementFactoryTableRow dest,Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        // This is the only step that uses the container, and it is why the container must be
        // passed down from the factory level.
        PropertyOwnerRefMapper.Map(dest, source, container);
    }

    public static IElementFactoryTableRow? ToElementFactoryTableRow(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactoryTableRow source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return null;

        var result = new ElementFactoryTableRow();
        Map(result, source, container);
        return result;
    }
}
