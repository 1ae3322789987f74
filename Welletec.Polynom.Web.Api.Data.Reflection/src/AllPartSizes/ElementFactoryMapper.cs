/*
 * Maps a wrapper element factory and all of its tables into the API model. Identity, absolute code
 * and code are set by the shared base mappers. Each table is converted through
 * ElementFactoryTableMapper, and the container is passed down so that table rows can resolve their
 * property-owner references.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class ElementFactoryMapper
{
    public static void Map(this IElementFactory dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);

        foreach (var elementFactoryTable in source.ElementFactoryTables)
        {
            // Null entries in the factory's table list are skipped, so Tables can hold fewer items
            // than the source.
            if (elementFactoryTable == null)
                continue;

            // The container is passed through unchanged, because it is needed at row level rather
            // than here.
            dest.Tables.Add(elementFactoryTable.ToElementFactoryTable(container));
        }
    }

    public static IElementFactory? ToElementFactory(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElementFactory source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return null;

        var result = new ElementFactory();
        Map(result, source, container);
        return result;
    }
}
