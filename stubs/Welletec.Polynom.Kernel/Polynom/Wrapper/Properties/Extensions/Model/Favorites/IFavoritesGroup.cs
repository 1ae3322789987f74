// Stand-in for the catalogue engine: IFavoritesGroup, the favorites group contract of the property model (Favorites). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesGroup : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, IFavoritesStructureItem, IPropertyOwnerScope
    {
        IModelCollection<IFavoritesGroup> FavoritesGroups { get; }

        bool BelongsToCurrentUser { get; }

        IFavoritesCatalog ParentCatalog { get; }

        IFavoritesGroup ParentGroup { get; }

        IFavoritesGroup CreateFavoritesGroup(string name, Guid? id);

        bool AddFavorite(IAbleToBeFavorite arg0);

        bool RemoveFavorite(IAbleToBeFavorite arg0);

        bool IsThereFavoriteHereOrBelow(IAbleToBeFavorite arg0);

        bool RemoveFavoriteHereOrBelow(IAbleToBeFavorite arg0);

        void MoveTo(IFavoritesStructureItem arg0);

        IModelCollection<IAbleToBeFavorite> Favorites { get; }
    }
}
