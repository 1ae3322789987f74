// Stand-in for the catalogue engine: ScopesTreeViewKind, the scopes tree view kind values of the property model (Scopes.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public enum ScopesTreeViewKind
    {
        Specifies,
        ReferencedScopes,
        Concepts,
        References
    }
}
