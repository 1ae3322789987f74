/*
 * Request model carrying a table's absolute code and the filters to apply when asking for filter
 * values.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetTestFilterValuesRequest" />
public class GetTestFilterValuesRequest : IGetTestFilterValuesRequest
{
    /// <summary>
    /// Starts as an empty list, so filters can be added without a null check.
    /// </summary>
    public List<ITableFilter> Filters { get; set; } = new();
    public string TableAbsoluteCode { get; set; } = string.Empty;
}
