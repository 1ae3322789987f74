namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The operations a condition on a DateTime property compares with.
    /// </summary>
    public enum DateTimeCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        NullValue = 256,
        AnyValue = 257,
    }
}
