// Stand-in for the catalogue engine: ScopeClassificationTree, the classification tree of given scopes (StandardReferences). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    public class ScopeClassificationTree : ClassificationTree
    {
        public ScopeClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ClassificationTreeOptions options)
            : base(propertiesModelRegistry, subscriptionsManager, null, options)
        {
            ItemsSource = new ScopesItemsSource(this);
        }

        public ScopesItemsSource ItemsSource { get; }
    }
}
