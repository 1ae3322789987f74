/*
 * Request for a filtered, paged tree scoped to one element id. Filter options, filter text and
 * tree options get explicit defaults, so a request that leaves them unset still carries defined
 * settings.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    public class LinkScopesTreeRequest : WebApiRequest, ILinkScopesTreeRequest
    {
        public int ElementId { get; set; }
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;
        public string FilterString { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to showing link definition ends unless the caller picks another option.
        /// </summary>
        public LinkDefClassificationTreeOptions Options { get; set; } = LinkDefClassificationTreeOptions.ShowLinkDefinitionEnds;
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
    }
}
