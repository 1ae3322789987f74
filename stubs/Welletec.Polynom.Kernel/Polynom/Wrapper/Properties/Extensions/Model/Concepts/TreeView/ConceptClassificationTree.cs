// Stand-in for the catalogue engine: ConceptClassificationTree, the tree of the concepts (Concepts). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.TreeView
{
    public class ConceptClassificationTree : CoreTree
    {
        public ConceptClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IConceptManager conceptManager, ConceptClassificationTreeOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(ConceptClassificationTree), 0, string.Empty);
        }

        public ConceptClassificationTreeOptions Options { get; }
    }
}
