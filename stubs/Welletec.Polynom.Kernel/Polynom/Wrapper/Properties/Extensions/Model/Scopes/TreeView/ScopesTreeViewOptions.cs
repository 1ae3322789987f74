// Stand-in for the catalogue engine: ScopesTreeViewOptions, the scopes tree view options values of the property model (Scopes.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    [Flags]
    public enum ScopesTreeViewOptions
    {
        None = 0,
        ShowMembers = 1,
        ShowCatalogs = 2,
        ShowGroups = 4
    }
}
