/*
 * Request pairing a ConceptAppointer reference with a Concept reference; neither has an
 * initializer, so both start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос назначения понятия
/// </summary>
public class AddAppointedConceptRequest : WebApiRequest, IAddAppointedConceptRequest
{
    public IIdentifiableObject ConceptAppointer { get; set; }
    public IIdentifiableObject Concept { get; set; }
}
