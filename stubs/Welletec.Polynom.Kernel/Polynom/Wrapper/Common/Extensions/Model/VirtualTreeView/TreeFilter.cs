// Stand-in for the catalogue engine: the filter of a tree view. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// Holds the text and the options a tree is filtered by.
    /// </summary>
    public class TreeFilter
    {
        public string FilterString { get; private set; }

        public TreeFilterOptions FilterOptions { get; private set; }

        public bool IsFiltered => !string.IsNullOrEmpty(FilterString);

        public void Filter(string filterString, TreeFilterOptions options)
        {
            FilterString = filterString;
            FilterOptions = options;
        }

        public void ClearFilter()
        {
            FilterString = null;
            FilterOptions = TreeFilterOptions.None;
        }

        /// <summary> Whether <paramref name="element"/> matches the filter. </summary>
        public bool IsSuitable(TreeElement element)
        {
            return IsFiltered && element.DisplayName != null
                && element.DisplayName.Contains(FilterString, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
