// Stand-in for the catalogue engine: the base of the tree views. Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// A tree view made in memory for the session that asked for it: its elements and its filter.
    /// </summary>
    public abstract class Tree : ITree
    {
        private TreeFilter _filter;

        protected Tree()
        {
            ObjectId = TreeElement.NextId();
        }

        /// <summary> Trees are not stored; their type id is that of the tree's type (ClassificationTree), in the one code space. </summary>
        public short TypeId => RunTimeModelManagerFactory.EnsureTypeId(GetType().Name);

        public int ObjectId { get; }

        public TreeElement RootNode { get; protected set; }

        public TreeFilter Filter => _filter ??= CreateFilter();

        public string FilterString => Filter.FilterString;

        public TreeFilterOptions FilterOptions => Filter.FilterOptions;

        public bool IsFiltered => Filter.IsFiltered;

        /// <summary> A tree lives while it has elements. </summary>
        public bool IsAlive => RootNode != null;

        /// <summary> A tree is not stored. </summary>
        public CoreObjectStorageType StorageType => CoreObjectStorageType.InMemory;

        public bool WriteAccess => IsAlive;

        public void SignAllDerived()
        {
        }

        public TreeElement EnsureTreeElement(IModelObject modelObject)
        {
            return modelObject == null ? null : Elements(RootNode).FirstOrDefault(element => Equals(element.NodeObject, modelObject));
        }

        public TreeElement EnsureTreeElementByLocation(Location location)
        {
            return EnsureTreeElement(location.TargetObject ?? location.ItemObject);
        }

        /// <summary> <paramref name="element"/> and the elements below it, in the order the tree shows them. </summary>
        protected static IEnumerable<TreeElement> Elements(TreeElement element)
        {
            if (element == null)
            {
                yield break;
            }

            yield return element;
            foreach (var child in element.Children.SelectMany(Elements))
            {
                yield return child;
            }
        }

        protected virtual TreeFilter CreateFilter()
        {
            return new TreeFilter();
        }
    }
}
