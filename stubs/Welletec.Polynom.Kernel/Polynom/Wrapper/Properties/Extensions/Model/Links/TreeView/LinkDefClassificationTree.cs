// Stand-in for the catalogue engine: LinkDefClassificationTree, the tree of the link definitions of a catalog (Links). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class LinkDefClassificationTree : CoreTree
    {
        public LinkDefClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ILinkDefCatalog catalog, bool showLinkDefinitionEnds)
        {
            ShowLinkDefinitionEnds = showLinkDefinitionEnds;
            RootNode = new TreeElement(this, null, catalog, GetType().Name, 0, string.Empty);
        }

        public bool ShowLinkDefinitionEnds { get; set; }

        /// <summary> The multiplicity whose ends the tree hides. </summary>
        public LinkDefinitionEndMultiplicity HideMultiplicity { get; set; }
    }
}
