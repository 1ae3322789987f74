// Stand-in for the catalogue engine: ConceptClassificationTree, the tree of the concepts (Concepts). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    /// <summary>
    /// The root shows the concepts that are no other's sub-concept; below each concept its sub-concepts.
    /// </summary>
    public class ConceptClassificationTree : CoreTree
    {
        public ConceptClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IConceptManager conceptManager, ConceptClassificationTreeOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(ConceptClassificationTree), 0, string.Empty);
            AddConcepts(RootNode, propertiesModelRegistry.ConceptsPackageRegistry.AllConcepts.Where(concept => !concept.AllSuperConcepts.Any()));
        }

        public ConceptClassificationTreeOptions Options { get; }

        private void AddConcepts(TreeElement parent, IEnumerable<IConcept> concepts)
        {
            foreach (var concept in concepts)
            {
                AddConcepts(new TreeElement(this, parent, concept, concept.Name, 0, string.Empty), concept.SubConcepts);
            }
        }
    }
}
