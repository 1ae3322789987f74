#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;
using IUserOptionsForRestrictedList = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IUserOptionsForRestrictedList;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserOptionsForRestrictedListMapper
{
    public static void Map(this IUserOptionsForRestrictedList dest, Welletec.Polynom.Api.IUserOptionsForRestrictedList source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveWriteAccess) source);
        dest.IsEnabled = source.IsEnabled;
        // A null restricted list is passed straight to RestrictedListMapper, which decides how to
        // handle it.
        dest.RestrictedList = RestrictedListMapper.ToRestrictedList(source.RestrictedList);
    }

    public static IUserOptionsForRestrictedList ToUserOptionsForRestrictedList(
        this Welletec.Polynom.Api.IUserOptionsForRestrictedList source)
    {
        UserOptionsForRestrictedList userOptionsForRestrictedList = new();
        userOptionsForRestrictedList.Map(source);
        return userOptionsForRestrictedList;
    }
}
