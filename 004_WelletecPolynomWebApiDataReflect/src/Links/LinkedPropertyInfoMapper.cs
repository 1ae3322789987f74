using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Links;
using Welletec.Polynom.Web.Api.Data.Models.Properties;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

/// <summary>
/// Maps property link information into a linkable item together with its link definition end.
/// </summary>
public static class LinkedPropertyInfoMapper
{
    public static void Map(this ILinkedPropertyInfo dest, Welletec.Polynom.Api.ILinkedPropertyInfo? source)
    {
        if (source is null) return;

        dest.LinkableItem = source.LinkableItem.ToLinkable();
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToLinkDefinitionEnd();
    }
    
    /// <summary>
    /// Unlike the other To* helpers, a null source gives null rather than an empty model.
    /// </summary>
    public static ILinkedPropertyInfo? ToLinkedPropertyInfo(this Welletec.Polynom.Api.ILinkedPropertyInfo? source)
    {
        if (source is null) return null;
        
        ILinkedPropertyInfo destination = new LinkedPropertyInfo();
        destination.Map(source);
        return destination;
    }
}
