namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a Enum property.
    /// </summary>
    [System.Flags()]
    public enum EnumCompareOptions : int
    {
        None = 0,
    }
}
