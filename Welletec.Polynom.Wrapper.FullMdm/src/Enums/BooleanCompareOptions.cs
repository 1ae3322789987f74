namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Boolean property.
    /// </summary>
    [System.Flags()]
    public enum BooleanCompareOptions : int
    {
        None = 0,
    }
}
