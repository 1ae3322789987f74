// Stand-in for the catalogue engine: ConceptClassificationTree, the concept classification tree of the property model (Concepts.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    public class ConceptClassificationTree
    {
    }
}
