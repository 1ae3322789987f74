namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a DateTime property.
    /// </summary>
    [System.Flags()]
    public enum DateTimeCompareOptions : int
    {
        None = 0,
    }
}
