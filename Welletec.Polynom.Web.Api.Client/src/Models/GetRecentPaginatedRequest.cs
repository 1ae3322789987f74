/*
 * Paginated request naming an evaluated attribute and a filter string, which defaults to empty
 * rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetRecentPaginatedRequest" />
public class GetRecentPaginatedRequest : PaginatedRequest, IGetRecentPaginatedRequest
{
    public IIdentifiableObject EvaluatedAttribute { get; set; }
    public string FilterString { get; set; } = string.Empty;
}
