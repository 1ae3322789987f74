// Stand-in for the catalogue engine: ClassificationTree, the classification tree of the standard references (StandardReferences). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    public class ClassificationTree : CoreTree
    {
        public ClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IAllStandardReferences allStandardReferences, ClassificationTreeOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, GetType().Name, 0, string.Empty);
            foreach (var reference in allStandardReferences?.AllStandardReferencesOrderedCollection ?? Enumerable.Empty<IReference>())
            {
                new TreeElement(this, RootNode, reference, reference.Name, 0, string.Empty);
            }
        }

        public ClassificationTreeOptions Options { get; }
    }
}
