namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Guid property.
    /// </summary>
    [System.Flags()]
    public enum GuidCompareOptions : int
    {
        None = 0,
    }
}
