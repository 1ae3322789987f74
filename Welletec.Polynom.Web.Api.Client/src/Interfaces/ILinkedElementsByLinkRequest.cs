using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос объектов взаимосвязи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(LinkedElementsByLinkRequest))]
public interface ILinkedElementsByLinkRequest : IPaginatedRequest
{
    /// <summary>
    /// Идентификатор взаимосвязи
    /// </summary>
    int LinkId { get; set; }

    /// <summary>
    /// Строка фильтра
    /// </summary>
    string? FilterString { get; set; }
}
