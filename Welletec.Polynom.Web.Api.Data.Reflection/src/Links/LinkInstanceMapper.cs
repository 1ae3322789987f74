/*
 * Converts a wrapper link instance into the client model, mapping its two links through LinkMapper
 * and its two linkable items to identity references.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkInstanceMapper
{
    public static void Map(this ILinkInstance dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // ToLink always builds a new Link, so a null source link yields an empty Link rather than
        // null.
        dest.SourceLink = source.SourceLink.ToLink();
        // When the conversion yields null, the shared IdentifiableObject.DefaultObject is used
        // instead, so this property is never null; the same holds for DestinationLinkableItem.
        dest.SourceLinkableItem = source.SourceLinkableItem.ToIdentifiableObject() ?? IdentifiableObject.DefaultObject;
        dest.DestinationLink = source.DestinationLink.ToLink();
        dest.DestinationLinkableItem = source.DestinationLinkableItem.ToIdentifiableObject() ?? IdentifiableObject.DefaultObject;
    }
    
    public static ILinkInstance ToLinkInstance(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkInstance source)
    {
        ILinkInstance destination = new LinkInstance();
        destination.Map(source);
        return destination;
    }
}
