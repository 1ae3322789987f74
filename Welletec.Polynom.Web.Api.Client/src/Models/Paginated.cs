/*
 * Page metadata: the current page number and size, the total item and page counts, and flags for
 * whether previous and next pages exist. All six are plain settable values, and nothing here
 * derives one from another, so whoever fills them must keep them consistent.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

public class Paginated : IPaginated
{
    /// <inheritdoc/>
    public bool HasNextPage { get; set; }

    /// <inheritdoc/>
    public bool HasPreviousPage { get; set; }

    /// <inheritdoc/>
    public int PageNumber { get; set; }

    /// <inheritdoc/>
    public int PageSize { get; set; }

    /// <inheritdoc/>
    public int TotalCount { get; set; }

    /// <inheritdoc/>
    public int TotalPages { get; set; }
}
