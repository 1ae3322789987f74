namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Double property.
    /// </summary>
    [System.Flags()]
    public enum DoubleCompareOptions : int
    {
        None = 0,
    }
}
