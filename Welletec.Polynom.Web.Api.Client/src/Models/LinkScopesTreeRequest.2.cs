/*
 * Request model for one page of the link scopes tree for a given element, filtered by a string,
 * filter options and tree options.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class LinkScopesTreeRequest : WebApiRequest, ILinkScopesTreeRequest
{
    public int ElementId { get; set; }

    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    public string FilterString { get; set; } = string.Empty;

    /// <summary>
    /// Starts as ShowLinkDefinitionEnds unless the caller sets another option.
    /// </summary>
    public LinkDefClassificationTreeOptions Options { get; set; } = LinkDefClassificationTreeOptions.ShowLinkDefinitionEnds;

    /// <summary>
    /// Both paging values are zero unless set.
    /// </summary>
    public int PageNumber { get; set; }

    public int PageSize { get; set; }
}
