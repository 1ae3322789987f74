/*
 * Builds a client linked element from a wrapper group property owner, combining identity, write
 * access, name, access rights and a path computed by PathMapper.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkedElementMapper
{
    public static void Map(this ILinkedElement dest, IGroupPropertyOwner? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        AccessRightsMapper.Map(dest, source);
        dest.Path = PathMapper.GetPath(source);
        // Always set to a new empty list; nothing is copied from the source here. The fully
        // qualified type selects the client interface from the two imported interface namespaces.
        dest.MultiCatalogedItems = new List<Welletec.Polynom.Web.Api.Client.Interfaces.IClassifiableObject>();
    }
    
    public static ILinkedElement ToLinkedElement(this IGroupPropertyOwner source)
    {
        ILinkedElement destination = new LinkedElement();
        destination.Map(source);
        return destination;
    }
}
