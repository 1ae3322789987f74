namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The operations a condition on a Color property compares with.
    /// </summary>
    public enum ColorCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        NullValue = 256,
        AnyValue = 257,
    }
}
