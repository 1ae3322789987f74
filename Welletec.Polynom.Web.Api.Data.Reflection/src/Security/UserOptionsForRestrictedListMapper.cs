/*
 * Converts one wrapper per-user restricted-list option into the client model. Identity and write
 * access go through the base mappers, the enabled flag is copied, and the restricted list itself
 * is converted by RestrictedListMapper. AdditionalUserOptionsMapper calls
 * ToUserOptionsForRestrictedList once for each entry of a user's restricted-list options.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.RestrictedLists;
using IUserOptionsForRestrictedList = Welletec.Polynom.Web.Api.Client.Interfaces.IUserOptionsForRestrictedList;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class UserOptionsForRestrictedListMapper
{
    public static void Map(this IUserOptionsForRestrictedList dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUserOptionsForRestrictedList source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // IsEnabled is copied on its own and does not decide whether the restricted list is
        // mapped.
        dest.IsEnabled = source.IsEnabled;
        // A null restricted list is passed straight to RestrictedListMapper, which decides how to
        // handle it.
        dest.RestrictedList = RestrictedListMapper.ToRestrictedList(source.RestrictedList);
    }

    /// <summary>
    /// Always returns a new model; a null source leaves it at its defaults.
    /// </summary>
    public static IUserOptionsForRestrictedList ToUserOptionsForRestrictedList(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUserOptionsForRestrictedList source)
    {
        UserOptionsForRestrictedList userOptionsForRestrictedList = new();
        userOptionsForRestrictedList.Map(source);
        return userOptionsForRestrictedList;
    }
}
