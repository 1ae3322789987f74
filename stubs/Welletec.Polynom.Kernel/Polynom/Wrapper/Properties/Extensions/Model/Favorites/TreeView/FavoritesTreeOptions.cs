// Stand-in for the catalogue engine: FavoritesTreeOptions, the favorites tree options values of the property model (Favorites.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.TreeView
{
    [Flags]
    public enum FavoritesTreeOptions
    {
        None = 0,
        ShowFavorites = 1,
    }
}
