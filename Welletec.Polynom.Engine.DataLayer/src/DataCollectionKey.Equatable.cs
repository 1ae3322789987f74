namespace Welletec.Polynom.Engine.DataLayer;

public readonly partial struct DataCollectionKey
{
    /// <summary>
    /// Two keys are equal when both the identifier and the index are.
    /// </summary>
    public bool Equals(DataCollectionKey other)
    {
        return this.Identifier.Equals(other.Identifier) && this.Index == other.Index;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(this.Identifier, this.Index);
    }
}
