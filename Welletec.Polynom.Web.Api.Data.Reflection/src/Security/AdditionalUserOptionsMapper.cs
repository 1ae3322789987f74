/*
 * Converts the wrapper's additional user options into the client model. Map fills an existing
 * destination in place, and ToAdditionalUserOptions creates a fresh AdditionalUserOptions and runs
 * Map on it. The shared identity and write-access fields go through the base mappers first, and
 * then each restricted-list entry is converted by UserOptionsForRestrictedListMapper.
 */
#nullable enable
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IAdditionalUserOptions = Welletec.Polynom.Web.Api.Client.Interfaces.IAdditionalUserOptions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class AdditionalUserOptionsMapper
{
    public static void Map(this IAdditionalUserOptions dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAdditionalUserOptions source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // Each restricted-list option becomes a new model; the result is a fresh list, so later
        // changes to dest do not touch the source collection.
        dest.UserOptionsForRestrictedLists =
            source.UserOptionsForRestrictedLists.Select(i => i.ToUserOptionsForRestrictedList()).ToList();
        // A null entry in the source list becomes a default model rather than null, because the
        // per-item converter always builds a new one. The two all-lists flags below are copied as
        // they are and are not checked against the list's contents.
        dest.IsWithoutAllRestrictedLists = source.IsWithoutAllRestrictedLists;
        dest.IsSuitableForAllRestrictedLists = source.IsSuitableForAllRestrictedLists;
    }

    public static IAdditionalUserOptions ToAdditionalUserOptions(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAdditionalUserOptions source)
    {
        AdditionalUserOptions additionalUserOptions = new();
        additionalUserOptions.Map(source);
        return additionalUserOptions;
    }
}
