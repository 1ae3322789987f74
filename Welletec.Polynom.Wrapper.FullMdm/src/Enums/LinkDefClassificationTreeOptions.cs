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
        /// <summary>Only the link definitions.</summary>
        LinksOnly = 4,
    }
}
