// Stand-in for the catalogue engine: IMultiCatalogedItem, the multi cataloged item contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiCatalogedItem : ILocateableApiObject, IAbleToHaveName, IAbleToBeFavorite, ILinkable, IPropertyOwner, IAbleToBeRecent
    {
        IModelCollection<ILink> Links { get; }

        IGroupPropertyOwner GroupPropertyOwner { get; }

        IMultiGroup MultiGroup { get; }

        bool IsInFavorites { get; }

        ILink GetLink(ILinkDefinitionEnd linkDefinitionEnd);

        void MoveTo(IFavoritesStructureItem favoritesStructureItem);

        bool CanMoveTo(IFavoritesStructureItem favoritesStructureItem);

        string GetDefaultLocation();
    }
}
