namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How an element links tree is shown.
    /// Default has the same value as None.
    /// </summary>
    [System.Flags()]
    public enum ElementLinksTreeOptions : int
    {
        None = 0,
        AsListView = 1,
        Default = None,
    }
}
