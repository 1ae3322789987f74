namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// When a highlight colour is applied.
    /// </summary>
    public enum ApplyColor : int
    {
        Always = 0,
        Never = 1,
        OnRequest = 2,
    }
}
