namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a EnumBool property.
    /// </summary>
    [System.Flags()]
    public enum EnumBoolCompareOptions : int
    {
        None = 0,
    }
}
