/*
 * Paginated request scoped to a parent group; the paging fields come from PaginatedRequest, and
 * ParentGroup starts null.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetPropertiesByGroupRequest" />
public class GetPropertiesByGroupRequest : PaginatedRequest, IGetPropertiesByGroupRequest
{
    public IIdentifiableObject ParentGroup { get; set; }
}
