/*
 * A paginated request with lists of column filters and column sorts, plus a TicketTableType enum
 * value. JSON writes GetTableTicketRequest by its own shape and writes other implementations as
 * this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetTableTicketRequest))]
public interface IGetTableTicketRequest: IPaginatedRequest
{
    List<IColumnFilterData> Filters { get; set; }
    List<IColumnOrderData> Sorts { get; set; }
    TicketTableType TicketTableType { get; set; }
}
