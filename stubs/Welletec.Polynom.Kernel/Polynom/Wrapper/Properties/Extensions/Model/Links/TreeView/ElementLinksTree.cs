// Stand-in for the catalogue engine: ElementLinksTree, the tree of the links of the elements of given scopes (Links). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class ElementLinksTree : CoreTree
    {
        public ElementLinksTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IEnumerable<IPropertyOwnerScope> propertyOwnerScopes, IEnumerable<ILinkDefinitionEnd> linkDefinitionEnds, CoreElementLinksTreeOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(ElementLinksTree), 0, string.Empty);
        }

        public CoreElementLinksTreeOptions Options { get; set; }
    }
}
