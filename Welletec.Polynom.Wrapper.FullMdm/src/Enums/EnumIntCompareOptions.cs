namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The options of a condition on a EnumInt property.
    /// </summary>
    [System.Flags()]
    public enum EnumIntCompareOptions : int
    {
        None = 0,
    }
}
