/*
 * Converts wrapper linked-property information into the client model by mapping its linkable item
 * and its link definition end.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkedPropertyInfoMapper
{
    public static void Map(this ILinkedPropertyInfo dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkedPropertyInfo? source)
    {
        if (source is null) return;

        dest.LinkableItem = source.LinkableItem.ToLinkable();
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToLinkDefinitionEnd();
    }
    
    /// <summary>
    /// Unlike the other To... converters here, this one returns null for a null source instead of
    /// an empty object.
    /// </summary>
    public static ILinkedPropertyInfo? ToLinkedPropertyInfo(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkedPropertyInfo? source)
    {
        if (source is null) return null;
        
        ILinkedPropertyInfo destination = new LinkedPropertyInfo();
        destination.Map(source);
        return destination;
    }
}
