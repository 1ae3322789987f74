/*
 * Copies a product-data link definition group onto the web model. Map fills an existing
 * destination with its identity, name and write access, and ToLinkDefinitionGroup creates a new
 * LinkDefinitionGroup and fills it through Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

/// <summary>
/// Maps a group of link definitions together with a reference to its parent group.
/// </summary>
public static class LinkDefinitionGroupMapper
{
    public static void Map(this ILinkDefinitionGroup dest, ILinkDefGroup? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // The parent goes through ToIdentifiableObject rather than ToLinkDefinitionGroup, so it is
        // stored as a reference and not as a second mapped group.
        dest.ParentGroup = source.ParentGroup.ToIdentifiableObject();
    }
    
    public static ILinkDefinitionGroup ToLinkDefinitionGroup(this ILinkDefGroup source)
    {
        ILinkDefinitionGroup destination = new LinkDefinitionGroup();
        destination.Map(source);
        return destination;
    }
}
