namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Integer property.
    /// </summary>
    [System.Flags()]
    public enum IntegerCompareOptions : int
    {
        None = 0,
    }
}
