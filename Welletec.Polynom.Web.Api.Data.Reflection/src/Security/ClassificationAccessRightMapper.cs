/*
 * Builds classification access-right results from property owners or secured structure items.
 * Identity fields are copied through IdentifiableObjectMapper, and the right is then taken from
 * AccessRightsMapper's type-based rules by casting the source to IApiObject. Each To method
 * creates a fresh ClassificationAccessRight and fills it through the matching Map overload.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IStructureItemWithSecurity = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithSecurity;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class ClassificationAccessRightMapper
{
    public static void Map(this IClassificationAccessRight dest, IPropertyOwner source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // The explicit cast throws InvalidCastException if the property owner does not also
        // implement IApiObject.
        dest.AccessRight = AccessRightsMapper.GetAccessRight((IApiObject) source);
    }
    
    public static void Map(this IClassificationAccessRight dest, IStructureItemWithSecurity source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // Carries the same precondition as the property-owner overload: the structure item must
        // also be an IApiObject, or the cast throws.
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
