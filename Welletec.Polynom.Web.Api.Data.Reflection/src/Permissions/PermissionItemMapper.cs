/*
 * Maps a wrapper permission item to the client model: its identity, its value, and its role
 * converted through ToRole from the security mappers.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Permissions;

public static class PermissionItemMapper
{
    public static void Map(this IPermissionItem dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermissionItem? source)
    {
        // A null source leaves dest as it is, so ToPermissionItem returns an unfilled
        // PermissionItem.
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);

        dest.Value = source.Value;
        dest.Role = source.Role.ToRole();
    }

    public static IPermissionItem ToPermissionItem(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermissionItem source)
    {
        IPermissionItem destination = new PermissionItem();
        destination.Map(source);
        return destination;
    }
}
