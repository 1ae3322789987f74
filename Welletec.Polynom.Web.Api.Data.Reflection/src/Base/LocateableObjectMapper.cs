/*
 * Builds a locatable API object by combining the identity mapper, the applicability mapper and the
 * source's default location.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class LocateableObjectMapper
{
    /// <summary>
    /// Private helper. A null source leaves the new result empty.
    /// </summary>
    static void Map(this ILocateableObject dest, ILocateableApiObject source)
    {
        if (source == null)
            return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, source);
        // The location is taken from the source's default location.
        dest.Location = source.GetDefaultLocation();
    }

    /// <summary>
    /// Has no null check here. Map's guard turns a null source into an empty LocateableObject.
    /// </summary>
    public static ILocateableObject ToLocateableObject(this ILocateableApiObject source)
    {
        var result = new LocateableObject();
        Map(result, source);
        return result;
    }

    /// <summary>
    /// A source that is not locatable, including null, gives an empty LocateableObject rather than
    /// null.
    /// </summary>
    public static ILocateableObject ToLocateableObject(this IApiObject source)
    {
        var result = new LocateableObject();
        if (source is ILocateableApiObject locateable)
            Map(result, locateable);
        return result;
    }
}
