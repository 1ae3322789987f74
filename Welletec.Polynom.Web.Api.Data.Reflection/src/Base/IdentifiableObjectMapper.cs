/*
 * Copies an object's id and type into the API identity model. Most other mappers call Map to fill
 * these two fields first.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

public static class IdentifiableObjectMapper
{
    public static void Map(this IIdentifiableObject dest, IApiObject? source)
    {
        if (source == null)
            return;

        dest.ObjectId = source.ObjectId;
        // The wrapper's ObjectType is cast by its numeric value onto the API enum.
        dest.TypeId = (IdentifiableObjectType)source.ObjectType;
    }

    public static IIdentifiableObject ToIdentifiableObject(this IApiObject? source)
    {
        // A null source gives an empty identity rather than null, so callers always get an object
        // back.
        if (source == null)
            return new IdentifiableObject();

        var result = new IdentifiableObject();
        Map(result, source);
        return result;
    }
}
