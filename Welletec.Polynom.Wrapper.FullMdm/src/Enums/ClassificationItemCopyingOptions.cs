namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What is copied together with a classification item.
    /// </summary>
    [System.Flags()]
    public enum ClassificationItemCopyingOptions : int
    {
        None = 0,
        RealizedContracts = 1,
        PropertyValues = 2,
        Documents = 4,
        Links = 8,
        Files = 16,
        ViewpointElements = 32,
        ElementViewpoints = 64,
        UniqueName = 128,
        RestrictedLists = 256,
        ElementViewpointsAsCopies = 512,
    }
}
