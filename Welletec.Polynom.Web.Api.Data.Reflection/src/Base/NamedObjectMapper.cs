/*
 * Builds a named object from identity plus a name. For general objects the name comes from
 * HaveNameMapper, and for users it comes from their full name.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class NamedObjectMapper
{
    public static INamedObject ToNamedObject(this IAbleToHaveName? source)
    {
        // A null source gives an empty NamedObject rather than null.
        if (source == null)
            return new NamedObject();

        var result = new NamedObject();
        IdentifiableObjectMapper.Map(result, source);
        HaveNameMapper.Map(result, source);
        return result;
    }

    public static INamedObject ToNamedObject(this IUser source)
    {
        var result = new NamedObject();
        IdentifiableObjectMapper.Map(result, source);
        // Users take their name from FullName rather than from a Name property. This overload has
        // no null check.
        result.Name = source.FullName;
        return result;
    }
}
