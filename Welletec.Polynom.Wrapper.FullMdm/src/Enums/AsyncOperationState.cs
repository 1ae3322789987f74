namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// State of an asynchronous operation.
    /// </summary>
    public enum AsyncOperationState : int
    {
        Failed = 1,
        Exception = 2,
    }
}
