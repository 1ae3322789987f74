using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос на получение связанного элемента по взаимосвязи
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(LinkedElementByLinkRequest))]
public interface ILinkedElementByLinkRequest : IWebApiRequest
{
    /// <summary>
    /// Идентификатор взаимосвязи
    /// </summary>
    int LinkId { get; set; }

    /// <summary>
    /// Идентификатор связанного элемента
    /// </summary>
    int ObjectId { get; set; }
}
