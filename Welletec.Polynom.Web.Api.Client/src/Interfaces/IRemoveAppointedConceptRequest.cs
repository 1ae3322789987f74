using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на удаление одного назначенного концепта.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveAppointedConceptRequest))]
public interface IRemoveAppointedConceptRequest : IWebApiRequest
{
    /// <summary>
    /// Концепт.
    /// </summary>
    IIdentifierRequest Concept { get; set; }

    /// <summary>
    /// Объект, который назначил концепт.
    /// </summary>
    IIdentifierRequest ConceptAppointer { get; set; }
}
