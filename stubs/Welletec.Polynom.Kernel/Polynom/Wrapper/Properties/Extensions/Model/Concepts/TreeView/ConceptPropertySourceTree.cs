// Stand-in for the catalogue engine: ConceptPropertySourceTree, the concept property source tree of the property model (Concepts.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    public class ConceptPropertySourceTree
    {
    }
}
