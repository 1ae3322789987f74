#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IRole = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IRole;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class RoleMapper
{
    public static void Map(this IRole dest, Welletec.Polynom.Api.IRole source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveName) source);
        dest.Map((IHaveId) source);
        dest.Map((IHaveWriteAccess) source);
        // Only objects stored as System count as system roles; any other storage type gives false.
        dest.IsSystemObject = source.StorageType == ObjectStorageType.System;
    }

    public static IRole ToRole(this Welletec.Polynom.Api.IRole source)
    {
        Role role = new();
        role.Map(source);
        return role;
    }
}
