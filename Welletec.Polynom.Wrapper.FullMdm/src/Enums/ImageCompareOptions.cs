namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Image property.
    /// </summary>
    [System.Flags()]
    public enum ImageCompareOptions : int
    {
        None = 0,
    }
}
