using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на установку свойству признака: "Значение свойства уникально".
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetIsUniqueConceptPropertySourceRequest))]
public interface ISetIsUniqueConceptPropertySourceRequest : IWebApiRequest
{
    /// <summary>
    /// Источник свойств для концепта.
    /// </summary>
    IIdentifiableObject ConceptPropertySource { get; set; }

    /// <summary>
    /// Признак: "Значение свойства - уникальное".
    /// </summary>
    bool IsUnique { get; set; }
}
