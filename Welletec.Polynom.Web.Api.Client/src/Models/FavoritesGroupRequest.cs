using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос содержимого группы избранного
/// </summary>
public class FavoritesGroupRequest : WebApiRequest, IFavoritesGroupRequest
{
    /// <summary>
    /// Группа избранного
    /// </summary>
    public IIdentifiableObject Group { get; set; } = IdentifiableObject.DefaultObject;

    /// <summary>
    /// Строка фильтра
    /// </summary>
    public string? FilterString { get; set; }

    /// <summary>
    /// Только группы (без элементов)
    /// </summary>
    public bool FoldersOnly { get; set; }
}
