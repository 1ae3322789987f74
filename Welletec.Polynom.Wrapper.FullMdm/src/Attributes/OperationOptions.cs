namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    /// <summary>
    /// Options of an operation, as marked by MetaOperationOptionsAttribute for the generator.
    /// </summary>
    public enum OperationOptions : int
    {
        Unsafe = 0,
    }
}
