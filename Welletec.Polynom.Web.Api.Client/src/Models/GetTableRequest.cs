/*
 * Paginated table request for a structure item, with column filters and a sort order; both lists
 * start empty.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <inheritdoc cref="IGetTableRequest" />
public class GetTableRequest : PaginatedRequest, IGetTableRequest
{
    public List<IColumnFilterData> Filters { get; set; } = new();
    public List<IColumnOrderData> Sorting { get; set; } = new();
    public IIdentifiableObject StructureItem { get; set; }
}
