namespace Welletec.Polynom.Engine.DataLayer;

public readonly partial struct DataObjectMemberKey
{
    /// <summary> Ключи равны, если равны владелец и индекс </summary>
    public bool Equals(DataObjectMemberKey other)
    {
        return OwnerId.Equals(other.OwnerId) && Index == other.Index;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        return HashCode.Combine(OwnerId, Index);
    }
}
