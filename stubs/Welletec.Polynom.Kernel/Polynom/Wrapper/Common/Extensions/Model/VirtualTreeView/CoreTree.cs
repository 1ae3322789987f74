// Stand-in for the catalogue engine: the base of the tree views over stored objects. Not the real engine.
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    /// <summary>
    /// A tree view whose filter can walk the tree to the elements that match.
    /// </summary>
    public abstract class CoreTree : Tree
    {
        public CoreTreeFilter CoreFilter => (CoreTreeFilter)Filter;

        /// <summary>
        /// The elements below <paramref name="root"/> that show the object <paramref name="identificable"/>; searching the
        /// whole tree, its root node too.
        /// </summary>
        public IList<TreeElement> GetChildTreeElementsWithThatInnerObject(TreeElement root, IIdentificable identificable)
        {
            var identifier = CoreObjectIdentifier.Create(identificable);
            return Elements(root)
                .Where(element => (element != root || root == RootNode) && element.NodeObject != null && CoreObjectIdentifier.Create(element.NodeObject).Equals(identifier))
                .ToList();
        }

        protected override TreeFilter CreateFilter()
        {
            return new CoreTreeFilter(this);
        }
    }
}
