// Stand-in for the catalogue engine: ScopeClassificationTree, the scope classification tree of the property model (StandardReferences.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    public class ScopeClassificationTree
    {
    }
}
