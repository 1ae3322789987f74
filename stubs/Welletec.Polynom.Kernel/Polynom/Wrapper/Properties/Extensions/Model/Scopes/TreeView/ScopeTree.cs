// Stand-in for the catalogue engine: ScopeTree, the scope tree of the property model (Scopes.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public class ScopeTree
    {
    }
}
