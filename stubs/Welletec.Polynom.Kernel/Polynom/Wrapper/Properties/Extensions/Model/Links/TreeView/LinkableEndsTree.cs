// Stand-in for the catalogue engine: LinkableEndsTree, the tree of the link definition ends usable in given scopes (Links). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class LinkableEndsTree : LinkDefClassificationTree
    {
        public LinkableEndsTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IEnumerable<IPropertyOwnerScope> propertyOwnerScopes, bool onlyWithCompatibilityCondition)
            : base(propertiesModelRegistry, subscriptionsManager, null, true)
        {
            OnlyWithCompatibilityCondition = onlyWithCompatibilityCondition;
            new ScopesItemsSource(this).AddScopes(propertyOwnerScopes);
        }

        public bool OnlyWithCompatibilityCondition { get; }
    }
}
