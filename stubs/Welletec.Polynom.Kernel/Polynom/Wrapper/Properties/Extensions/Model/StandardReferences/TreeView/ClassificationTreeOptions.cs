// Stand-in for the catalogue engine: ClassificationTreeOptions, the classification tree options values of the property model (StandardReferences.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    [Flags]
    public enum ClassificationTreeOptions
    {
        None = 0,
        ShowElements = 1,
        ShowOnlyEntries = 2,
        ShowDocumentCatalog = 4,
        ShowOnlyDocumentCatalog = 8,
        ShowDocuments = 16,
        ShowFiles = 32,
        ShowViewpointCatalog = 64,
        ShowViewpoints = 128,
        Default = ShowElements | ShowDocumentCatalog | ShowViewpointCatalog,
        ForStructure = 256,
    }
}
