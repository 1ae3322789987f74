// Stand-in for the catalogue engine: the filter of a tree view over stored objects, which walks the tree. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// Finds the elements of a tree that match the filter, in the order the tree shows them.
    /// </summary>
    public class CoreTreeFilter : TreeFilter
    {
        private readonly ITree _tree;

        public CoreTreeFilter(ITree tree)
        {
            _tree = tree;
        }

        public IReadOnlyList<TreeFilterOptions> GetAvailableTreeFilterOptions()
        {
            return Enum.GetValues<TreeFilterOptions>().Where(option => option != TreeFilterOptions.None).ToList();
        }

        /// <summary> The first matching element after <paramref name="element"/>, or the element itself when <paramref name="includeSelf"/>. </summary>
        public TreeElement GetNextFilterSuitableTreeNode(TreeElement element, bool includeSelf)
        {
            var all = Walk(_tree.RootNode).ToList();
            var start = element == null ? 0 : all.IndexOf(element) + (includeSelf ? 0 : 1);
            return all.Skip(Math.Max(start, 0)).FirstOrDefault(IsSuitable);
        }

        /// <summary> The last matching element before <paramref name="element"/>. </summary>
        public TreeElement GetPreviousFilterSuitableTreeNode(TreeElement element)
        {
            var all = Walk(_tree.RootNode).ToList();
            var end = element == null ? all.Count : all.IndexOf(element);
            return all.Take(Math.Max(end, 0)).LastOrDefault(IsSuitable);
        }

        private static IEnumerable<TreeElement> Walk(TreeElement element)
        {
            if (element == null)
            {
                yield break;
            }

            yield return element;
            foreach (var child in element.Children.SelectMany(Walk))
            {
                yield return child;
            }
        }
    }
}
