// Stand-in for the catalogue engine: a tree view. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    public interface ITree : IModelObject
    {
        TreeElement RootNode { get; }

        TreeFilter Filter { get; }

        string FilterString { get; }

        TreeFilterOptions FilterOptions { get; }

        bool IsFiltered { get; }

        /// <summary> The element that shows <paramref name="modelObject"/>, or null. </summary>
        TreeElement EnsureTreeElement(IModelObject modelObject);

        /// <summary> The element that shows the object <paramref name="location"/> names, or null. </summary>
        TreeElement EnsureTreeElementByLocation(Location location);
    }
}
