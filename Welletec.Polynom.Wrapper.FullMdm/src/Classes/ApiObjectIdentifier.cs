/*
 * Value identity for API objects: a pair of object type and integer id, compared by both fields.
 * It round-trips through a "name:number:id" string and through an 8-byte array that holds the type
 * in bytes 0–3 and the id in bytes 4–7. An id of 0 marks the identifier as empty.
 */
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public readonly struct ApiObjectIdentifier : IEquatable<ApiObjectIdentifier> {
    public readonly ObjectType ObjectType;

    public readonly int ObjectId;

    public ApiObjectIdentifier(ObjectType objectType, int objectId) {
        // An id of 0 forces ObjectType.None, so any type paired with id 0 equals Empty.
        ObjectType = objectId == 0 ? ObjectType.None : objectType;
        ObjectId = objectId;
    }

    /// <summary>
    /// Reads two ints in machine byte order, and the array must hold at least 8 bytes. This path
    /// skips the None rule, so a type read with id 0 is kept as it is.
    /// </summary>
    public ApiObjectIdentifier(byte[] bytes) {
        ObjectType = (ObjectType)BitConverter.ToInt32(bytes, 0);
        ObjectId = BitConverter.ToInt32(bytes, 4);
    }

    public bool IsEmpty => ObjectId == 0;

    public static ApiObjectIdentifier Empty => new(ObjectType.None, 0);

    public bool Equals(ApiObjectIdentifier other) => ObjectType == other.ObjectType && ObjectId == other.ObjectId;

    public override int GetHashCode() => 13 * ObjectId.GetHashCode() + ObjectType.GetHashCode();

    /// <summary>
    /// For example, a type whose numeric value is 5 with id 42 gives "&lt;name&gt;:5:42". TryParse
    /// ignores the name part.
    /// </summary>
    public override string ToString() => $"{ObjectType}:{(int)ObjectType}:{ObjectId}";

    public static bool TryParse(string id, out ApiObjectIdentifier identifier) {
        identifier = Empty;
        if (string.IsNullOrEmpty(id)) {
            return false;
        }

        // Exactly three parts are needed. The numeric type in s[1] and the id in s[2] must both
        // parse as ints.
        var s = id.Split(':');
        if (s.Length != 3) {
            return false;
        }

        if (!int.TryParse(s[1], out var typeId) || !int.TryParse(s[2], out var objectId)) {
            return false;
        }

        // The type number is not checked against the enum's defined values here, unlike
        // Create(int, int).
        identifier = new((ObjectType)typeId, objectId);
        return true;
    }

    /// <summary>
    /// Never throws: any string that fails TryParse yields Empty.
    /// </summary>
    public static ApiObjectIdentifier Parse(string id) {
        TryParse(id, out var identifier);
        return identifier;
    }

    public byte[] ToByteArray() {
        var bytes = new byte[8];
        BitConverter.GetBytes((int)ObjectType).CopyTo(bytes, 0);
        BitConverter.GetBytes(ObjectId).CopyTo(bytes, 4);
        return bytes;
    }

    /// <summary>
    /// Accepts only typeId values defined in ObjectType and throws IndexOutOfRangeException for any
    /// other value.
    /// </summary>
    public static ApiObjectIdentifier Create(int objectId, int typeId) {
        if (Enum.IsDefined(typeof(ObjectType), typeId)) {
            return new((ObjectType)typeId, objectId);
        }

        throw new IndexOutOfRangeException(nameof(typeId));
    }

    public static ApiObjectIdentifier Create(int objectId, ObjectType typeId) {
        return new(typeId, objectId);
    }

    /// <summary>
    /// Random.Next gives a non-negative id. If that id is 0, the constructor turns the type into
    /// None.
    /// </summary>
    public static ApiObjectIdentifier NewIdentifier() => new(ObjectType.AbstractClass, new Random().Next());
}
