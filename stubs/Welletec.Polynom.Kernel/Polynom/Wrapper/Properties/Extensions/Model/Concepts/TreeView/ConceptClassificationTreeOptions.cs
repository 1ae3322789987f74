// Stand-in for the catalogue engine: ConceptClassificationTreeOptions, the concept classification tree options values of the property model (Concepts.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    [Flags]
    public enum ConceptClassificationTreeOptions
    {
        None = 0,
        ShowNameAndDescription = 1,
    }
}
