#nullable enable
using System.Linq;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IUser = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IUser;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserMapper
{
    public static void Map(this IUser dest, Welletec.Polynom.Api.IUser source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveId) source);
        dest.Map((IHaveWriteAccess) source);
        dest.FirstName = source.FirstName;
        dest.Patronymic = source.Patronymic;
        dest.LastName = source.LastName;
        dest.IsAdministrator = source.IsAdministrator;
        dest.Email = source.Email;
        dest.FullName = source.FullName;
        dest.Im = source.Im;
        dest.Login = source.Login;
        dest.Phone = source.Phone;
        dest.HasPhoto = source.HasPhoto;
        dest.AdditionalInfo = source.AdditionalInfo;
        dest.Web = source.Web;
        // Roles and positions are copied into new lists of converted models, so dest does not
        // share the source collections.
        dest.Roles = source.Roles.Select(i => i.ToRole()).ToList();
        dest.Positions = source.Positions.Select(i => i.ToPosition()).ToList();
    }

    public static IUser ToUser(this Welletec.Polynom.Api.IUser source)
    {
        User user = new();
        user.Map(source);
        return user;
    }
}
