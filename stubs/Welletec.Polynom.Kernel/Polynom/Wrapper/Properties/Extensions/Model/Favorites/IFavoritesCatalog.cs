// Stand-in for the catalogue engine: IFavoritesCatalog, the favorites catalog contract of the property model (Favorites). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog, IFavoritesStructureItem, IPropertyOwnerScope
    {
        object UserOptions { get; }

        IModelCollection<IFavoritesGroup> FavoritesGroups { get; }

        bool BelongsToCurrentUser { get; }

        bool AddFavorite(IAbleToBeFavorite arg0);

        bool RemoveFavorite(IAbleToBeFavorite arg0);

        bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite arg0);

        bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite arg0);

        IFavoritesGroup CreateFavoritesGroup(string name, Guid? id);

        IModelCollection<IAbleToBeFavorite> Favorites { get; }
    }
}
