/*
 * Request model for one page of the measure tree, with filter options, a filter string and paging.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;

public class MeasureTreeRequest : WebApiRequest, IMeasureTreeRequest
{
    #region Public Properties

    /// <summary>
    /// Starts as TreeFilterOptions.Default.
    /// </summary>
    public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

    public string FilterString { get; set; } = string.Empty;

    /// <summary>
    /// Both paging values are zero unless set.
    /// </summary>
    public int PageNumber { get; set; }

    public int PageSize { get; set; }

    #endregion Public Properties
}
