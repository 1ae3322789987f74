/*
 * Extends the inherited element-linking request with one extra field: a reference to a document
 * object.
 */
namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    public class LinkMaterialsAssortmentsRequest : LinkElementsRequest, ILinkMaterialsAssortmentsRequest
    {
        public IIdentifiableObject Document { get; set; }
    }
}
