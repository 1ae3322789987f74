using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Ответ на запрос статуса поиска объектов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchStatusResponse))]
public interface ISearchStatusResponse
{
    /// <summary>
    /// Статус поиска.
    /// </summary>
    SearchStatusEnum Status { get; set; }
}
