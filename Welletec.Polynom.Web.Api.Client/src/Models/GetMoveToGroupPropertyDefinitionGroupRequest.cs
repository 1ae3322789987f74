/*
 * Request pairing a target Group with an Identifier; neither reference has an initializer, so both
 * start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetMoveToGroupPropertyDefinitionGroupRequest" />
public class GetMoveToGroupPropertyDefinitionGroupRequest : WebApiRequest, IGetMoveToGroupPropertyDefinitionGroupRequest
{
    public IIdentifiableObject Group { get; set; }
    public IIdentifiableObject Identifier { get; set; }
}
