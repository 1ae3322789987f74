/*
 * Builds the client's short user record from a wrapper user. The base mappers copy identity, id
 * and write access, and then the administrator flag, full name, login and photo flag are copied
 * directly. ToUserBaseInfo creates a UserBaseInfo and fills it through Map.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserBaseInfoMapper
{
    /// <summary>
    /// Maps only the summary fields of a user; roles, positions and contact details are left out,
    /// unlike UserMapper.
    /// </summary>
    public static void Map(this IUserBaseInfo dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.IsAdministrator = source.IsAdministrator;
        dest.FullName = source.FullName;
        dest.Login = source.Login;
        dest.HasPhoto = source.HasPhoto;
    }

    /// <summary>
    /// A null user gives an empty UserBaseInfo, not null, since Map returns before touching it.
    /// </summary>
    public static IUserBaseInfo ToUserBaseInfo(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser source)
    {
        UserBaseInfo user = new();
        user.Map(source);
        return user;
    }
}
