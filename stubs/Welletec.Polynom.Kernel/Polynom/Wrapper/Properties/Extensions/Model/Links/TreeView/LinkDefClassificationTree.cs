// Stand-in for the catalogue engine: LinkDefClassificationTree, the tree of the link definitions of a catalog (Links). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    /// <summary>
    /// The root shows the catalog; below it its groups, below each group its subgroups and link definitions, and below each
    /// link definition its two ends when the tree shows them.
    /// </summary>
    public class LinkDefClassificationTree : CoreTree
    {
        public LinkDefClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ILinkDefCatalog catalog, bool showLinkDefinitionEnds)
        {
            ShowLinkDefinitionEnds = showLinkDefinitionEnds;
            RootNode = new TreeElement(this, null, catalog, GetType().Name, 0, string.Empty);
            AddGroups(RootNode, catalog?.LinkDefGroups ?? Enumerable.Empty<ILinkDefGroup>());
        }

        private void AddGroups(TreeElement parent, IEnumerable<ILinkDefGroup> groups)
        {
            foreach (var group in groups)
            {
                var groupElement = new TreeElement(this, parent, group, group.Name, 0, string.Empty);
                AddGroups(groupElement, group.LinkDefGroups);
                foreach (var definition in group.LinkDefinitions)
                {
                    var definitionElement = new TreeElement(this, groupElement, definition, definition.Name, 0, string.Empty);
                    foreach (var end in ShowLinkDefinitionEnds ? new[] { definition.Source, definition.Destination } : [])
                    {
                        new TreeElement(this, definitionElement, end, end.Name, 0, string.Empty);
                    }
                }
            }
        }

        public bool ShowLinkDefinitionEnds { get; set; }

        /// <summary> The multiplicity whose ends the tree hides. </summary>
        public LinkDefinitionEndMultiplicity HideMultiplicity { get; set; }
    }
}
