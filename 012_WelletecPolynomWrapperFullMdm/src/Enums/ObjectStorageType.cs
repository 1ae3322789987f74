namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How an object is stored.
    /// </summary>
    public enum ObjectStorageType : int
    {
        Persistent = 0,
        Transient = 1,
        Permanent = 2,
        System = 3,
    }
}
