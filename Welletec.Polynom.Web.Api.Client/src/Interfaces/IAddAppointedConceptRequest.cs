/*
 * Requests that a concept be appointed. ConceptAppointer and Concept both identify existing
 * objects through IIdentifiableObject references. Neither is nullable, so the type expects both to
 * be supplied.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос назначения понятия
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddAppointedConceptRequest))]
public interface IAddAppointedConceptRequest : IWebApiRequest
{
    IIdentifiableObject ConceptAppointer { get; set; }
    IIdentifiableObject Concept { get; set; }
}
