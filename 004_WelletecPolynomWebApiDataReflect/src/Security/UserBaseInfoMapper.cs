#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserBaseInfoMapper
{
    /// <summary>
    /// Maps only the summary fields of a user; roles, positions and contact details are left out,
    /// unlike UserMapper.
    /// </summary>
    public static void Map(this IUserBaseInfo dest, Welletec.Polynom.Api.IUser source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveId) source);
        dest.Map((IHaveWriteAccess) source);
        dest.IsAdministrator = source.IsAdministrator;
        dest.FullName = source.FullName;
        dest.Login = source.Login;
        dest.HasPhoto = source.HasPhoto;
    }

    public static IUserBaseInfo ToUserBaseInfo(this Welletec.Polynom.Api.IUser source)
    {
        UserBaseInfo user = new();
        user.Map(source);
        return user;
    }
}
