#nullable enable
using System.Linq;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IAdditionalUserOptions = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IAdditionalUserOptions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class AdditionalUserOptionsMapper
{
    public static void Map(this IAdditionalUserOptions dest, Welletec.Polynom.Api.IAdditionalUserOptions source)
    {
        if (source is null)
        {
            return;
        }

        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveWriteAccess) source);

        // Each restricted-list option becomes a new model; the result is a fresh list, so later
        // changes to dest do not touch the source collection.
        dest.UserOptionsForRestrictedLists =
            source.UserOptionsForRestrictedLists.Select(i => i.ToUserOptionsForRestrictedList()).ToList();
        dest.IsWithoutAllRestrictedLists = source.IsWithoutAllRestrictedLists;
        dest.IsSuitableForAllRestrictedLists = source.IsSuitableForAllRestrictedLists;
    }

    public static IAdditionalUserOptions ToAdditionalUserOptions(this Welletec.Polynom.Api.IAdditionalUserOptions source)
    {
        AdditionalUserOptions additionalUserOptions = new();
        additionalUserOptions.Map(source);
        return additionalUserOptions;
    }
}
