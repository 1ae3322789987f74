// Stand-in for the catalogue engine: IFavoritesCatalog, the favorites catalog contract of the property model (Favorites). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites
{
    public interface IFavoritesCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog
    {
    }
}
