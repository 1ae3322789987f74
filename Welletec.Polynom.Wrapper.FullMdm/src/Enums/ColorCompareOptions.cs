namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Color property.
    /// </summary>
    [System.Flags()]
    public enum ColorCompareOptions : int
    {
        None = 0,
    }
}
