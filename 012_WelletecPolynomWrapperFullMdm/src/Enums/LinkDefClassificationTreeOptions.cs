namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a link definition classification tree shows.
    /// </summary>
    [System.Flags()]
    public enum LinkDefClassificationTreeOptions : int
    {
        None = 0,
        ShowLinkDefinitionEnds = 1,
        ShowOnlyLinksWithCompatibilityConditions = 2,
    }
}
