// Stand-in for the catalogue engine: IFavoritesStructureItem, the favorites structure item contract of the property model (Favorites). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesStructureItem : IBaseGroupOwner
    {
    }
}
