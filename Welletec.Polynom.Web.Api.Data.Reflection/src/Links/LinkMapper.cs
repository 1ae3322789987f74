/*
 * Converts a wrapper link into the client model, turning each linked item into a Linkable through
 * LinkableMapper and exposing both ends of its link definition as identity references.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkMapper
{
    public static void Map(this ILink dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();
        // Reached through the same LinkDefinitionEnd object, via its OtherEnd.
        dest.LinkDefinitionOtherEnd = source.LinkDefinitionEnd.OtherEnd.ToIdentifiableObject();
        // Counted on the source collection, before any conversion.
        dest.LinkedItemsCount = source.LinkedItems.Count;
        // Sorted ascending by ObjectId; OrderBy is stable, so items with equal ids keep their
        // source order.
        dest.LinkedItems = source.LinkedItems
            .Select(c => c.ToLinkable())
            .OrderBy(c => c.ObjectId)
            .ToList();
        dest.SourceLinkedItem = source.SourceLinkedItem.ToIdentifiableObject();
    }

    public static ILink ToLink(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILink source)
    {
        ILink destination = new Link();
        destination.Map(source);
        return destination;
    }
}
