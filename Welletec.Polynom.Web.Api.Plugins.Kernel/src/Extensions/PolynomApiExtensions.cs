/*
 * Offers the same three identifier-creation helpers as `ApiObjectIdentifierExtensions`, but as
 * plain static methods called with the class name. Each forwards to `ApiObjectIdentifier.Create`.
 */
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;

namespace Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

public static class PolynomApiExtensions
{
    public static ApiObjectIdentifier CreateApiIdentifier(int objectId, IdentifiableObjectType typeId)
    {
        return ApiObjectIdentifier.Create(objectId, (int)typeId);
    }

    public static ApiObjectIdentifier CreateApiIdentifier(int objectId, int typeId)
    {
        return ApiObjectIdentifier.Create(objectId, typeId);
    }

    /// <summary>
    /// Passes the `ObjectType` enum straight to `Create`, not an int.
    /// </summary>
    public static ApiObjectIdentifier CreateApiIdentifier(int objectId, ObjectType typeId)
    {
        return ApiObjectIdentifier.Create(objectId, typeId);
    }
}
