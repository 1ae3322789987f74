using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос содержимого группы избранного
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesGroupRequest))]
public interface IFavoritesGroupRequest : IWebApiRequest
{
    /// <summary>
    /// Группа избранного
    /// </summary>
    IIdentifiableObject Group { get; set; }

    /// <summary>
    /// Строка фильтра
    /// </summary>
    string? FilterString { get; set; }

    /// <summary>
    /// Только группы (без элементов)
    /// </summary>
    bool FoldersOnly { get; set; }
}
