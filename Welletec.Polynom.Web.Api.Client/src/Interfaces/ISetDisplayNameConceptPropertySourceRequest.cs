using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на задание альтернативного имени источника.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetDisplayNameConceptPropertySourceRequest))]
public interface ISetDisplayNameConceptPropertySourceRequest : IWebApiRequest
{
    /// <summary>
    /// Источник.
    /// </summary>
    IIdentifiableObject ConceptPropertySource { get; set; }

    /// <summary>
    /// Новое альтернативное имя.
    /// </summary>
    string NewDisplayName { get; set; }
}
