namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a EnumString property.
    /// </summary>
    [System.Flags()]
    public enum EnumStringCompareOptions : int
    {
        None = 0,
    }
}
