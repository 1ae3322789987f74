using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса для поиска объектов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchRequest))]
public interface ISearchRequest : IPaginatedRequest
{
    /// <summary>
    /// Фильтр типа возвращаемых объектов. Значение "общий" следует использовать для глобального поиска по типу объекта.
    /// </summary>
    FilterType ObjectTypeFilter { get; set; }

    /// <summary>
    /// Список областей поиска. Задаем null для неопределенного контекста.
    /// </summary>
    List<IIdentifiableObject?> Scopes { get; set; }

    /// <summary>
    /// Поисковая строка.
    /// </summary>
    string? SearchText { get; set; }
}
