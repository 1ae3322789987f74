// Stand-in for the catalogue engine: IFavoritesCatalog, the favorites catalog contract of the property model (Favorites). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesCatalog : ILocateableApiObject, IBaseCatalog, IFavoritesStructureItem, IPropertyOwnerScope,
        Welletec.Polynom.Wrapper.Security.Extensions.Model.Favorites.IFavoritesCatalogFromSecurity
    {
        object UserOptions { get; }

        IModelCollection<IFavoritesGroup> FavoritesGroups { get; }

        bool BelongsToCurrentUser { get; }

        bool AddFavorite(IAbleToBeFavorite ableToBeFavorite);

        bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite);

        bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);

        bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);

        IFavoritesGroup CreateFavoritesGroup(string name, Guid? id);

        IModelCollection<IAbleToBeFavorite> Favorites { get; }
    }
}
