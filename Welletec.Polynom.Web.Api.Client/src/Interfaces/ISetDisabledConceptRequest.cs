using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на установку признака "Заблокирован" для указанного назначенного концепта.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetDisabledConceptRequest))]
public interface ISetDisabledConceptRequest : IWebApiRequest
{
    /// <summary>
    /// Концепт.
    /// </summary>
    IIdentifiableObject AppointedConcept { get; set; }

    /// <summary>
    /// Объект, который назначил концепт.
    /// </summary>
    IIdentifiableObject ConceptAppointer { get; set; }

    /// <summary>
    /// Значение "Заблокирован" для данного назначения концепта.
    /// </summary>
    bool IsDisabled { get; set; }
}
