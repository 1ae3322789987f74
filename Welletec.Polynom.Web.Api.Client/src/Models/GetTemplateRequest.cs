/*
 * Request for the template of an object given by an int id and a type; AllowedApplicability is a
 * flag that defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetTemplateRequest" />
public class GetTemplateRequest : WebApiRequest, IGetTemplateRequest
{
    public bool AllowedApplicability { get; set; }
    public int ObjectId { get; set; }
    public IdentifiableObjectType TypeId { get; set; }
}
