// Stand-in for the catalogue engine: the favourites catalogue of a user. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Favorites
{
    public interface IFavoritesCatalogFromSecurity
    {
    }
}
