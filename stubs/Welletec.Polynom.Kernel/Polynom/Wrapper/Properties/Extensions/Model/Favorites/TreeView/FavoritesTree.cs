// Stand-in for the catalogue engine: FavoritesTree, the tree of a user's favorites catalog (Favorites). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView
{
    public class FavoritesTree : CoreTree
    {
        public FavoritesTree(ISecurityModelRegistry securityModelRegistry, ISubscriptionsManager subscriptionsManager, IFavoritesCatalog favoritesCatalog, FavoritesTreeOptions options)
        {
            FavoritesTreeOptions = options;
            RootNode = new TreeElement(this, null, favoritesCatalog, nameof(FavoritesTree), 0, string.Empty);
        }

        public FavoritesTreeOptions FavoritesTreeOptions { get; }
    }
}
