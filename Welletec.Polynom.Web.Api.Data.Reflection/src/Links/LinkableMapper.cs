/*
 * Converts a wrapper linkable item into the client model: identity and write access come from the
 * base mappers, plus references to the linked element and the owner group.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkableMapper
{
    public static void Map(this ILinkable dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable? source)
    {
        // With a null source Map returns early, so ToLinkable still returns an empty Linkable and
        // never null.
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.LinkedElement = source.LinkedElement.ToIdentifiableObject();
        dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
    }

    public static ILinkable ToLinkable(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkable source)
    {
        ILinkable destination = new Linkable();
        destination.Map(source);
        return destination;
    }
}
