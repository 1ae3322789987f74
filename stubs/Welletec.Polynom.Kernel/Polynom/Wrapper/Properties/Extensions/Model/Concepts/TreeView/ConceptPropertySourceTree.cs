// Stand-in for the catalogue engine: ConceptPropertySourceTree, the tree of the property sources of concepts (Concepts). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    public class ConceptPropertySourceTree : CoreTree
    {
        public ConceptPropertySourceTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ConceptPropertySourcesTreeViewOptions options, List<IConcept> exceptConcepts, ISet<PropertyDefinitionType> allowedPropertyTypes)
        {
            Options = options;
            ItemsSource = new ScopesItemsSource(this);
            RootNode = new TreeElement(this, null, null, nameof(ConceptPropertySourceTree), 0, string.Empty);
        }

        public ConceptPropertySourcesTreeViewOptions Options { get; }

        public ScopesItemsSource ItemsSource { get; }
    }
}
