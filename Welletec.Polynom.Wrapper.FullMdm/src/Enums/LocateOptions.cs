namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Options of locating an object by its location string.
    /// </summary>
    [System.Flags()]
    public enum LocateOptions : int
    {
        None = 0,
        NoException = 1,
        BaseObject = 2,
        NoCheckCompLib = 4,
    }
}
