/*
 * Extends the link scopes tree request with the node object whose children are wanted.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkScopesTreeNodeChildrenRequest : LinkScopesTreeRequest, ILinkScopesTreeNodeChildrenRequest
    {
        /// <summary>
        /// Parent node reference. Filter text, filter options and tree options come from the
        /// inherited request.
        /// </summary>
        public IIdentifiableObject NodeObject { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
