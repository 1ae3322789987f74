/*
 * Converts a wrapper role into the client Role model. The four shared base mappers fill identity,
 * name, id and write access, and the storage type decides IsSystemObject. ToRole is the form that
 * UserMapper calls for each of a user's roles.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IRole = Welletec.Polynom.Web.Api.Client.Interfaces.IRole;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class RoleMapper
{
    public static void Map(this IRole dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // Only objects stored as System count as system roles; any other storage type gives false.
        dest.IsSystemObject = source.StorageType == ObjectStorageType.System;
    }

    /// <summary>
    /// Returns a new Role even for a null source, left at its defaults.
    /// </summary>
    public static IRole ToRole(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole source)
    {
        Role role = new();
        role.Map(source);
        return role;
    }
}
