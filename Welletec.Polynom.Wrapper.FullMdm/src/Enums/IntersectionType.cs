namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How the conditions of a complex condition are combined.
    /// </summary>
    public enum IntersectionType : int
    {
        And = 0,
        Or = 1,
        Strict = 2,
    }
}
