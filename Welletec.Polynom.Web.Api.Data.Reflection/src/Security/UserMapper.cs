/*
 * Converts a wrapper user into the full client User model. Name parts, contact fields and flags
 * are copied directly, and each role and position is converted through RoleMapper and
 * PositionMapper. ToUser creates a User and fills it through Map, while UserBaseInfoMapper covers
 * the same user with fewer fields.
 */
#nullable enable
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IUser = Welletec.Polynom.Web.Api.Client.Interfaces.IUser;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserMapper
{
    public static void Map(this IUser dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // FullName is copied as stored, alongside the first name, patronymic and last name; it is
        // not rebuilt from them here.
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

    /// <summary>
    /// Returns a default User rather than null when source is null.
    /// </summary>
    public static IUser ToUser(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser source)
    {
        User user = new();
        user.Map(source);
        return user;
    }
}
