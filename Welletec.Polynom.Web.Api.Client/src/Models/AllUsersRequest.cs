using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IAllUsersRequest" />
public class AllUsersRequest : WebApiRequest, IAllUsersRequest
{
    /// <inheritdoc cref="IAllUsersRequest.FilterString" />
    public string? FilterString { get; set; }

    /// <inheritdoc cref="IPaginatedRequest.PageNumber" />
    public int PageNumber { get; set; }

    /// <inheritdoc cref="IPaginatedRequest.PageSize" />
    public int PageSize { get; set; }
}
