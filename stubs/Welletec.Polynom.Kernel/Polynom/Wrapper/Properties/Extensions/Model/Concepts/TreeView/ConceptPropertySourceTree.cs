// Stand-in for the catalogue engine: ConceptPropertySourceTree, the tree of the property sources of concepts (Concepts). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    /// <summary>
    /// The root shows the concepts (but those excepted); below each concept its property sources (of the allowed types,
    /// when types are given).
    /// </summary>
    public class ConceptPropertySourceTree : CoreTree
    {
        public ConceptPropertySourceTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, ConceptPropertySourcesTreeViewOptions options, List<IConcept> exceptConcepts, ISet<PropertyDefinitionType> allowedPropertyTypes)
        {
            Options = options;
            ItemsSource = new ScopesItemsSource(this);
            RootNode = new TreeElement(this, null, null, nameof(ConceptPropertySourceTree), 0, string.Empty);
            foreach (var concept in propertiesModelRegistry.ConceptsPackageRegistry.AllConcepts.Where(concept => exceptConcepts?.Contains(concept) != true))
            {
                var conceptElement = new TreeElement(this, RootNode, concept, concept.Name, 0, string.Empty);
                foreach (var source in concept.ConceptPropertySources.Where(source => allowedPropertyTypes is not { Count: > 0 } || allowedPropertyTypes.Contains(source.GetPropertyDefinition().Type)))
                {
                    new TreeElement(this, conceptElement, source, source.DisplayName, 0, string.Empty);
                }
            }
        }

        public ConceptPropertySourcesTreeViewOptions Options { get; }

        public ScopesItemsSource ItemsSource { get; }
    }
}
