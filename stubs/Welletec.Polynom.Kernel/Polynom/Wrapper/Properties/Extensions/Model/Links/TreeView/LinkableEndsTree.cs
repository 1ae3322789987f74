// Stand-in for the catalogue engine: LinkableEndsTree, the tree of the link definition ends usable in given scopes (Links). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class LinkableEndsTree : CoreTree
    {
        public LinkableEndsTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IEnumerable<IPropertyOwnerScope> propertyOwnerScopes, bool onlyWithCompatibilityCondition)
        {
            OnlyWithCompatibilityCondition = onlyWithCompatibilityCondition;
            RootNode = new TreeElement(this, null, null, nameof(LinkableEndsTree), 0, string.Empty);
        }

        public bool OnlyWithCompatibilityCondition { get; }
    }
}
