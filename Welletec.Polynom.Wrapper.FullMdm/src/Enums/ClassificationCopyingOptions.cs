namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What is copied together with a classification.
    /// </summary>
    [System.Flags()]
    public enum ClassificationCopyingOptions : int
    {
        None = 0,
        Elements = 1,
        Documents = 2,
        Structure = 4,
        AppointedConcepts = 8,
        GroupDocuments = 16,
        OwnProperties = 32,
        DocumentCatalog = 64,
        ViewpointCatalog = 128,
        ClassId = 256,
    }
}
