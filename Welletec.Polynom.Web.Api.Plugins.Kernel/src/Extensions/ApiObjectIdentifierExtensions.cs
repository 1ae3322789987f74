/*
 * Builds `ApiObjectIdentifier` values from an object id plus a type id, and compares an identifier
 * with another identifier or with an `IIdentifiableObject`. Each creation helper forwards to
 * `ApiObjectIdentifier.Create`. The `IsEquals` overloads treat any missing side as a mismatch.
 */
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;

public static class ApiObjectIdentifierExtensions
{
    public static ApiObjectIdentifier ToApiIdentifier(this IIdentifiableObject identifiable)
    {
        return ApiObjectIdentifier.Create(identifiable.ObjectId, (int)identifiable.TypeId);
    }

    public static ApiObjectIdentifier CreateApiIdentifier(this int objectId, IdentifiableObjectType typeId)
    {
        return ApiObjectIdentifier.Create(objectId, (int)typeId);
    }

    /// <summary>
    /// The raw int is passed through unchecked, so any value, including one outside every enum,
    /// reaches `Create`.
    /// </summary>
    public static ApiObjectIdentifier CreateApiIdentifier(this int objectId, int typeId)
    {
        return ApiObjectIdentifier.Create(objectId, typeId);
    }

    /// <summary>
    /// Unlike the other overloads, this passes the `ObjectType` enum itself to `Create` rather than
    /// casting it to int.
    /// </summary>
    public static ApiObjectIdentifier CreateApiIdentifier(this int objectId, ObjectType typeId)
    {
        return ApiObjectIdentifier.Create(objectId, typeId);
    }

    /// <summary>
    /// Two null identifiers are not equal here: either null returns false.
    /// </summary>
    public static bool IsEquals(this ApiObjectIdentifier? dst, ApiObjectIdentifier? src)
    {
        if (dst == null)
        {
            return false;
        }

        if (src == null)
        {
            return false;
        }

        var dstIdentifier = dst.GetValueOrDefault();

        // Only `ObjectId` and `ObjectType` are compared, so identifiers that agree on these two
        // are equal whatever else they hold.
        return dstIdentifier.ObjectId == src.GetValueOrDefault().ObjectId && dstIdentifier.ObjectType == src.GetValueOrDefault().ObjectType;
    }

    public static bool IsEquals(this ApiObjectIdentifier? dst, IIdentifiableObject src)
    {
        if (dst == null)
        {
            return false;
        }

        if (src == null)
        {
            return false;
        }

        var dstIdentifier = dst.GetValueOrDefault();

        // The type is matched by numeric value after casting both enums to int, so it relies on
        // `ObjectType` and `TypeId` sharing numbering.
        return dstIdentifier.ObjectId == src.ObjectId && (int)dstIdentifier.ObjectType == (int)src.TypeId;
    }
}
