namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Whether an object may be applied.
    /// </summary>
    public enum Applicability : int
    {
        Forbidden = 0,
        PartiallyAllowed = 1,
        Allowed = 2,
    }
}
