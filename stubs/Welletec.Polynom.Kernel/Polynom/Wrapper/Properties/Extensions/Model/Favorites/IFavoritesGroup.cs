// Stand-in for the catalogue engine: IFavoritesGroup, the favorites group contract of the property model (Favorites). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesGroup : ILocateableApiObject, IBaseGroup, IDeleteable, IFavoritesStructureItem, IPropertyOwnerScope
    {
        IModelCollection<IFavoritesGroup> FavoritesGroups { get; }

        bool BelongsToCurrentUser { get; }

        IFavoritesCatalog ParentCatalog { get; }

        IFavoritesGroup ParentGroup { get; }

        IFavoritesGroup CreateFavoritesGroup(string name, Guid? id);

        bool AddFavorite(IAbleToBeFavorite ableToBeFavorite);

        bool RemoveFavorite(IAbleToBeFavorite ableToBeFavorite);

        bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);

        bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite ableToBeFavorite);

        void MoveTo(IFavoritesStructureItem favoritesStructureItem);

        IModelCollection<IAbleToBeFavorite> Favorites { get; }
    }
}
