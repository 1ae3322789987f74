// Stand-in for the catalogue engine: FavoritesTree, the favorites tree of the property model (Favorites.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView
{
    public class FavoritesTree
    {
    }
}
