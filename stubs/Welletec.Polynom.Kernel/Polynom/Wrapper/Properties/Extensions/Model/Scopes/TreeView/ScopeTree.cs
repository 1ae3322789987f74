// Stand-in for the catalogue engine: ScopeTree, the tree of the property owner scopes of one kind (Scopes). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public class ScopeTree : CoreTree
    {
        public ScopeTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ScopesTreeViewKind kind, ScopesTreeViewOptions options)
        {
            Kind = kind;
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(ScopeTree), 0, string.Empty);
        }

        public ScopesTreeViewKind Kind { get; }

        public ScopesTreeViewOptions Options { get; }

        /// <summary> What the tree shows the scopes for. </summary>
        public ScopeTreeManager Manager { get; } = new ScopeTreeManager();
    }
}
