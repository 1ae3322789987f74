// Stand-in for the catalogue engine: ClassificationTree, the classification tree of the standard references (StandardReferences). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.TreeView
{
    /// <summary>
    /// The root shows all the standard references; below it the references, below each its catalogs, below each catalog
    /// its groups, below each group its subgroups and, when the options show elements or the tree is for the structure,
    /// its elements; each element is at the location of the object it shows.
    /// </summary>
    public class ClassificationTree : CoreTree
    {
        public ClassificationTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IAllStandardReferences allStandardReferences, ClassificationTreeOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, allStandardReferences, GetType().Name, 0, string.Empty);
            foreach (var reference in allStandardReferences?.AllStandardReferencesOrderedCollection ?? Enumerable.Empty<IReference>())
            {
                var referenceElement = new TreeElement(this, RootNode, reference, reference.Name, 0, LocationOf(reference));
                foreach (var catalog in reference.Catalogs)
                {
                    AddGroups(new TreeElement(this, referenceElement, catalog, catalog.Name, catalog.IconCode, LocationOf(catalog)), catalog.FilteredGroups);
                }
            }
        }

        public ClassificationTreeOptions Options { get; }

        private static string LocationOf(ILocateableApiObject locateable)
        {
            return locateable.LocationableObjectInfo.DefaultLocation.ToString(new CoreObjectInfoResolver(null));
        }

        private void AddGroups(TreeElement parent, IEnumerable<IGroup> groups)
        {
            foreach (var group in groups)
            {
                var groupElement = new TreeElement(this, parent, group, group.Name, group.IconCode, LocationOf(group));
                AddGroups(groupElement, group.FilteredGroups);
                if (Options.HasFlag(ClassificationTreeOptions.ShowElements) || Options.HasFlag(ClassificationTreeOptions.ForStructure))
                {
                    foreach (var element in group.Elements)
                    {
                        new TreeElement(this, groupElement, element, element.Name, 0, LocationOf(element));
                    }
                }
            }
        }
    }
}
