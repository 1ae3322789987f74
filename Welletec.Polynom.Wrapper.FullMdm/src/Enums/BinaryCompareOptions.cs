namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Binary property.
    /// </summary>
    [System.Flags()]
    public enum BinaryCompareOptions : int
    {
        None = 0,
    }
}
