namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Direction in which a compatibility of a link definition works.
    /// </summary>
    public enum CompatibilityDirection : int
    {
        Undefined = 0,
        Ingoing = 1,
        Outgoing = 2,
    }
}
