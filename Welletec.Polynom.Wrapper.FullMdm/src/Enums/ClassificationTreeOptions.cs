namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a classification tree shows.
    /// Default is a combination: ShowElements | ShowDocumentCatalog | ShowViewpointCatalog.
    /// </summary>
    [System.Flags()]
    public enum ClassificationTreeOptions : int
    {
        None = 0,
        ShowOnlyEntries = 1,
        ShowElements = 2,
        ShowDocumentCatalog = 8,
        ShowDocuments = 16,
        ShowFiles = 32,
        ShowOnlyDocumentCatalog = 64,
        ShowViewpointCatalog = 128,
        ShowViewpoints = 256,
        Default = ShowElements | ShowDocumentCatalog | ShowViewpointCatalog,
        /// <summary>
        /// The tree of the structure items (a ticket's structure item and object are found in it).
        /// </summary>
        ForStructure = 2048,
    }
}
