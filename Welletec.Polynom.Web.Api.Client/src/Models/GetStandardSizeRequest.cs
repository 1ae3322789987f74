/*
 * Paginated request for the standard sizes of an assortment, with a filter; Assortment and Filter
 * both start null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetStandardSizeRequest" />
public class GetStandardSizeRequest : PaginatedRequest, IGetStandardSizeRequest
{
    public IIdentifiableObject Assortment { get; set; }
    public IStandardsizeFilter Filter { get; set; }
}
