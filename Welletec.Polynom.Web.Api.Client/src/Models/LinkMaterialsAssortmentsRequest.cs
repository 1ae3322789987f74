/*
 * Adds a single document reference to the element-linking fields inherited from the base request.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class LinkMaterialsAssortmentsRequest : LinkElementsRequest, ILinkMaterialsAssortmentsRequest
{
    public IIdentifiableObject Document { get; set; }
}
