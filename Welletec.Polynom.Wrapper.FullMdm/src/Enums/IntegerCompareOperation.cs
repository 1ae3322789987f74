namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// The operations a condition on a Integer property compares with.
    /// </summary>
    public enum IntegerCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        NullValue = 256,
        AnyValue = 257,
    }
}
