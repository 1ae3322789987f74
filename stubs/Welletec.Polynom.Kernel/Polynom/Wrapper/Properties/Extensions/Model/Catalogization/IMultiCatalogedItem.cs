// Stand-in for the catalogue engine: IMultiCatalogedItem, the multi cataloged item contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiCatalogedItem : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName, IAbleToBeFavorite, ILinkable, IPropertyOwner, Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent
    {
        IModelCollection<ILink> Links { get; }

        IGroupPropertyOwner GroupPropertyOwner { get; }

        IMultiGroup MultiGroup { get; }

        bool IsInFavorites { get; }

        ILink GetLink(ILinkDefinitionEnd arg0);

        void MoveTo(IFavoritesStructureItem arg0);

        bool CanMoveTo(IFavoritesStructureItem arg0);

        string GetDefaultLocation();
    }
}
