/*
 * Copies one end of a link definition from the wrapper model into a client object. Map fills the
 * shared identity, code, absolute-code and write-access fields through the base mappers, then
 * copies the end-specific values, and ToLinkDefinitionEnd applies Map to a new LinkDefinitionEnd.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;

public static class LinkDefinitionEndMapper
{
    public static void Map(this ILinkDefinitionEnd dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd source)
    {
        // A null source leaves dest untouched, so ToLinkDefinitionEnd then returns an empty object
        // rather than null.
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Aggregate = source.Aggregate;
        dest.Definition = source.Definition.ToIdentifiableObject();
        dest.FullName = source.FullName;
        dest.IsMultiple = source.IsMultiple;
        // Matched by member name, not by number, so a source value with no same-named client
        // member makes Enum.Parse throw.
        dest.Multiplicity = Enum.Parse<LinkEndMultiplicity>(source.Multiplicity.ToString());
        dest.OtherEnd = source.OtherEnd.ToIdentifiableObject();
        dest.RefersAs = source.RefersAs;
        dest.ShortName = source.ShortName;
    }

    public static ILinkDefinitionEnd ToLinkDefinitionEnd(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILinkDefinitionEnd source)
    {
        ILinkDefinitionEnd destination = new LinkDefinitionEnd();
        destination.Map(source);
        return destination;
    }
}
