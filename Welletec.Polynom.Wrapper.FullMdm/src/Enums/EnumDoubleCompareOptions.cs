namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a EnumDouble property.
    /// </summary>
    [System.Flags()]
    public enum EnumDoubleCompareOptions : int
    {
        None = 0,
    }
}
