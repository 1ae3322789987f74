namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Whether an object has to be linked with any or with all of the given objects.
    /// </summary>
    public enum LinkedWithOptions : int
    {
        Any = 0,
        All = 1,
    }
}
