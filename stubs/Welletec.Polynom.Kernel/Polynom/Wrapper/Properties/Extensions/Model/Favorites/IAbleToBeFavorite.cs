// Stand-in for the catalogue engine: IAbleToBeFavorite, the able to be favorite contract of the property model (Favorites). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IAbleToBeFavorite
    {
    }
}
