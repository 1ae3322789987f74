// Stand-in for the catalogue engine: IFavoritesGroup, the favorites group contract of the property model (Favorites). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesGroup
    {
    }
}
