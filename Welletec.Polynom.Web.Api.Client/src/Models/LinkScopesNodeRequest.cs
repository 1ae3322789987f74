/*
 * Request that picks out one node by an element id, an object id and an object type. All three
 * keep their type defaults until they are set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkScopesNodeRequest : WebApiRequest, ILinkScopesNodeRequest
    {
        public int ElementId { get; set; }
        public int ObjectId { get; set; }
        public IdentifiableObjectType TypeId { get; set; }
    }
}
