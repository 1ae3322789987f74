// Stand-in for the catalogue engine: ScopeClassificationTree, the classification tree of given scopes (StandardReferences). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    public class ScopeClassificationTree : CoreTree
    {
        public ScopeClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ClassificationTreeOptions options)
        {
            Options = options;
            ItemsSource = new ScopesItemsSource(this);
            RootNode = new TreeElement(this, null, null, nameof(ScopeClassificationTree), 0, string.Empty);
        }

        public ClassificationTreeOptions Options { get; }

        public ScopesItemsSource ItemsSource { get; }
    }
}
