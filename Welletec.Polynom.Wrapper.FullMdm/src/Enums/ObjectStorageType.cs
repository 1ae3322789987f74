namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How an object is stored.
    /// </summary>
    public enum ObjectStorageType : int
    {
        Protected = 4,
        Persistent = 0,
        Transient = 1,
        Permanent = 2,
        System = 3,
        /// <summary>
        /// Kept inside the package of the object that stores it (the conditions of a stored search condition).
        /// </summary>
        Package = 5,
    }
}
