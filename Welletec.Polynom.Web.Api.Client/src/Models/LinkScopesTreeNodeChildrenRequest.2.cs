/*
 * Extends the link scopes tree request with the node whose children are requested.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkScopesTreeNodeChildrenRequest : LinkScopesTreeRequest, ILinkScopesTreeNodeChildrenRequest
{
    public IIdentifiableObject NodeObject { get; set; }

    public int PageNumber { get; set; }

    public int PageSize { get; set; }
}
