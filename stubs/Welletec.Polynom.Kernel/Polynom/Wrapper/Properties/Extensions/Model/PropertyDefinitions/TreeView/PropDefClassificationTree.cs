// Stand-in for the catalogue engine: PropDefClassificationTree, the tree of the property definitions (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView
{
    /// <summary>
    /// The root shows the property definitions' catalog; below it its groups, below each group its subgroups and its
    /// property definitions (those of the allowed types, when types are given).
    /// </summary>
    public class PropDefClassificationTree : CoreTree
    {
        private readonly ISet<PropertyDefinitionType> _allowedPropertyTypes;

        public PropDefClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, PropDefClassificationTreeOptions options, ISet<PropertyDefinitionType> allowedPropertyTypes)
        {
            Options = options;
            _allowedPropertyTypes = allowedPropertyTypes;
            var catalog = propertiesModelRegistry.PropertyDefinitionsPackageRegistry.AllPropDefsCatalog;
            RootNode = new TreeElement(this, null, catalog, nameof(PropDefClassificationTree), 0, string.Empty);
            AddGroups(RootNode, catalog.PropDefGroups);
        }

        public PropDefClassificationTreeOptions Options { get; }

        private void AddGroups(TreeElement parent, IEnumerable<IPropDefGroup> groups)
        {
            foreach (var group in groups)
            {
                var groupElement = new TreeElement(this, parent, group, group.Name, 0, string.Empty);
                AddGroups(groupElement, group.PropDefGroups);
                foreach (var definition in group.PropertyDefinitions.Where(definition => _allowedPropertyTypes is not { Count: > 0 } || _allowedPropertyTypes.Contains(definition.Type)))
                {
                    new TreeElement(this, groupElement, definition, definition.Name, 0, string.Empty);
                }
            }
        }
    }
}
