#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class ClassificationAccessRightMapper
{
    /// <summary>
    /// A null source leaves dest unchanged, so the To method returns an empty model with default
    /// access.
    /// </summary>
    public static void Map(this IClassificationAccessRight dest, IPropertyOwner source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        // The cast lets AccessRightsMapper pick the owning group or catalog; a property owner
        // matching none of its cases gets Read.
        dest.AccessRight = AccessRightsMapper.GetAccessRight((IApiObject) source);
    }
    
    /// <summary>
    /// Same mapping for structure items; the access level is resolved the same way through
    /// IApiObject.
    /// </summary>
    public static void Map(this IClassificationAccessRight dest, IStructureItemWithSecurity source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.AccessRight = AccessRightsMapper.GetAccessRight((IApiObject) source);
    }

    public static IClassificationAccessRight ToClassificationAccessRight(this IPropertyOwner source)
    {
        ClassificationAccessRight classificationAccessRight = new();
        classificationAccessRight.Map(source);
        return classificationAccessRight;
    }
    
    public static IClassificationAccessRight ToClassificationAccessRight(this IStructureItemWithSecurity source)
    {
        ClassificationAccessRight classificationAccessRight = new();
        classificationAccessRight.Map(source);
        return classificationAccessRight;
    }
}
