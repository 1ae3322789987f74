/*
 * Request model for a viewpoint catalog, with an Optional entry flag and name over
 * IdentifierRequest.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateViewpointCatalogRequest : IdentifierRequest, IUpdateViewpointCatalogRequest
{
    public Optional<bool> IsEntry { get; set; }
    public Optional<string> Name { get; set; }
}
