/*
 * Request model that identifies one node by element id, object id and object type.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkScopesNodeRequest : WebApiRequest, ILinkScopesNodeRequest
{
    public int ElementId { get; set; }

    public int ObjectId { get; set; }

    public IdentifiableObjectType TypeId { get; set; }
}
