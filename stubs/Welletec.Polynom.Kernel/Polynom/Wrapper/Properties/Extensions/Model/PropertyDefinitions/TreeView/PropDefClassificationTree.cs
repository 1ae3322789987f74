// Stand-in for the catalogue engine: PropDefClassificationTree, the tree of the property definitions (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView
{
    public class PropDefClassificationTree : CoreTree
    {
        public PropDefClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, PropDefClassificationTreeOptions options, ISet<PropertyDefinitionType> allowedPropertyTypes)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(PropDefClassificationTree), 0, string.Empty);
        }

        public PropDefClassificationTreeOptions Options { get; }
    }
}
