namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Элемент структуры избранного
/// </summary>
public interface IFavoritesStructureItem
{
}
