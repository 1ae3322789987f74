// Stand-in for the catalogue engine: the identifier of a stored object (its type and its number). Not the real engine.
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Engine.Common.Identificable;

/// <summary>
/// Identifies a stored object by the short id of its type and its object id.
/// </summary>
public readonly struct CoreObjectIdentifier : IEquatable<CoreObjectIdentifier>
{
    private CoreObjectIdentifier(short typeId, int objectId)
    {
        TypeId = typeId;
        ObjectId = objectId;
    }

    public static CoreObjectIdentifier Empty => default;

    public short TypeId { get; }

    public int ObjectId { get; }

    public bool IsEmpty => Equals(Empty);

    public static CoreObjectIdentifier Create(short typeId, int objectId)
    {
        return new CoreObjectIdentifier(typeId, objectId);
    }

    public static CoreObjectIdentifier Create(IIdentificable identificable)
    {
        return identificable == null ? Empty : new CoreObjectIdentifier(identificable.TypeId, identificable.ObjectId);
    }

    public bool Equals(CoreObjectIdentifier other)
    {
        return TypeId == other.TypeId && ObjectId == other.ObjectId;
    }

    public override bool Equals(object obj)
    {
        return obj is CoreObjectIdentifier other && Equals(other);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(TypeId, ObjectId);
    }

    public override string ToString()
    {
        return $"{TypeId}:{ObjectId}";
    }
}
