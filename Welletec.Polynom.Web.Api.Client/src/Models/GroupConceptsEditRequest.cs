/*
 * Request naming one concept by integer id and the group whose concepts are edited.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGroupConceptsEditRequest" />
public class GroupConceptsEditRequest : WebApiRequest, IGroupConceptsEditRequest
{
    public int ConceptId { get; set; }
    /// <summary>
    /// Has no initialiser, so it stays null until assigned.
    /// </summary>
    public IIdentifiableObject GroupIdentifier { get; set; }
}
