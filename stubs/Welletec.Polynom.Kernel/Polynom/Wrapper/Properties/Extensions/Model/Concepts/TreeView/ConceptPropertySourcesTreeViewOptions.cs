// Stand-in for the catalogue engine: ConceptPropertySourcesTreeViewOptions, the concept property sources tree view options values of the property model (Concepts.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    [Flags]
    public enum ConceptPropertySourcesTreeViewOptions
    {
        None = 0,
        ShowInheritedConceptPropertySources = 1,
        ShowNestedContractPropertySources = 2,
        AsListView = 4,
    }
}
