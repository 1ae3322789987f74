/*
 * Response that splits classification tree filter items into elements and groups; each list is
 * empty after construction.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetFilterItemsResponse" />
public class GetFilterItemsResponse : WebApiResponse, IGetFilterItemsResponse
{
    public List<IClassificationTreeFilterItem> Elements { get; set; } = new();
    public List<IClassificationTreeFilterItem> Groups { get; set; } = new();
}
