/*
 * Paging metadata for a response: the current page number and size, total counts, and flags for
 * the neighbouring pages.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class Paginated : IPaginated
{
    #region Public Properties

    public bool HasNextPage { get; set; }

    public bool HasPreviousPage { get; set; }

    public int PageNumber { get; set; }

    public int PageSize { get; set; }

    public int TotalCount { get; set; }

    public int TotalPages { get; set; }

    #endregion Public Properties
}
