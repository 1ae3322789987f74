// Stand-in for the catalogue engine: an object identifier with its transient flag. Not the real engine.
namespace Welletec.Polynom.Engine.Common.Identificable;

/// <summary>
/// An object identifier together with whether the object is transient (not stored yet). Both take part in
/// equality.
/// </summary>
public readonly struct CoreObjectIdentifierEx : IEquatable<CoreObjectIdentifierEx>
{
    public CoreObjectIdentifierEx(CoreObjectIdentifier identifier, bool isTransient = false)
    {
        Identifier = identifier;
        IsTransient = isTransient;
    }

    public CoreObjectIdentifier Identifier { get; }

    public bool IsTransient { get; }

    public bool IsEmpty => Identifier.IsEmpty;

    public bool Equals(CoreObjectIdentifierEx other)
    {
        return Identifier.Equals(other.Identifier) && IsTransient == other.IsTransient;
    }

    public override bool Equals(object obj)
    {
        return obj is CoreObjectIdentifierEx other && Equals(other);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(Identifier, IsTransient);
    }

    public override string ToString()
    {
        return IsTransient ? $"{Identifier} (transient)" : Identifier.ToString();
    }
}
