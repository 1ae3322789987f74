/*
 * Maps a wrapper permission to the client model through the identity, id, name, code and
 * description base mappers, then adds whether the current user holds the permission.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Permissions;

public static class PermissionMapper
{
    public static void Map(this IPermission dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermission? source)
    {
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);

        dest.CurrentUserHasPermission = source.CurrentUserHasPermission;
        // Assigned after HaveCodeMapper has run, so dest ends with source.Code whatever that
        // mapper wrote.
        dest.Code = source.Code;
    }

    public static IPermission ToPermission(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermission source)
    {
        IPermission destination = new Permission();
        destination.Map(source);
        return destination;
    }
}
