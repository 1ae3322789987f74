// Stand-in for the catalogue engine: FavoritesTree, the tree of a user's favorites catalog (Favorites). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView
{
    /// <summary>
    /// The root shows the favorites catalog; below it and below each favorites group its groups and, when the options show
    /// them, its favorites.
    /// </summary>
    public class FavoritesTree : CoreTree
    {
        public FavoritesTree(ISecurityModelRegistry securityModelRegistry, ISubscriptionsManager subscriptionsManager, IFavoritesCatalog favoritesCatalog, FavoritesTreeOptions options)
        {
            FavoritesTreeOptions = options;
            RootNode = new TreeElement(this, null, favoritesCatalog, nameof(FavoritesTree), 0, string.Empty);
            if (favoritesCatalog != null)
            {
                Add(RootNode, favoritesCatalog.FavoritesGroups, favoritesCatalog.Favorites);
            }
        }

        public FavoritesTreeOptions FavoritesTreeOptions { get; }

        private void Add(TreeElement parent, IEnumerable<IFavoritesGroup> groups, IEnumerable<IAbleToBeFavorite> favorites)
        {
            foreach (var group in groups)
            {
                Add(new TreeElement(this, parent, group, group.Name, 0, string.Empty), group.FavoritesGroups, group.Favorites);
            }

            if (FavoritesTreeOptions.HasFlag(FavoritesTreeOptions.ShowFavorites))
            {
                foreach (var favorite in favorites.OfType<IModelObject>())
                {
                    new TreeElement(this, parent, favorite, (favorite as IAbleToHaveName)?.Name, 0, string.Empty);
                }
            }
        }
    }
}
