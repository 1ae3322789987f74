// Stand-in for the catalogue engine: ScopesItemsSource, the scopes a tree shows, one element under the root each (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public class ScopesItemsSource
    {
        private readonly Tree _tree;

        public ScopesItemsSource(Tree tree)
        {
            _tree = tree;
        }

        public void AddScopes(IEnumerable<IPropertyOwnerScope> scopes)
        {
            foreach (var scope in scopes)
            {
                if (_tree.EnsureTreeElement(scope) == null)
                {
                    new TreeElement(_tree, _tree.RootNode, scope, scope.ToString(), 0, string.Empty);
                }
            }
        }
    }
}
