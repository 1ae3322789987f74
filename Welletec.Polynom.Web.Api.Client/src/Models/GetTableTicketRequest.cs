/*
 * Paginated ticket table request with column filters and sorts, both empty lists at first, and a
 * table type that defaults to the enum's zero value.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetTableTicketRequest" />
public class GetTableTicketRequest : PaginatedRequest, IGetTableTicketRequest
{
    public List<IColumnFilterData> Filters { get; set; } = new();
    public List<IColumnOrderData> Sorts { get; set; } = new();
    public TicketTableType TicketTableType { get; set; }
}
