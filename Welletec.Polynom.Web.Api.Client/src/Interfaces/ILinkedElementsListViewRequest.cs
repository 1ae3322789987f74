using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос списка связанных объектов элемента
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(LinkedElementsListViewRequest))]
public interface ILinkedElementsListViewRequest : IPaginatedRequest
{
    /// <summary>
    /// Идентификатор элемента
    /// </summary>
    int ElementId { get; set; }

    /// <summary>
    /// Строка фильтра
    /// </summary>
    string? FilterString { get; set; }
}
