/*
 * Sort entry for a table column: an order type enum and the property qualifier it sorts on, given
 * as an identifier reference.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ColumnOrderData))]
  public interface IColumnOrderData
  {
    OrderType OrderType { get; set; }
    IIdentifiableObject PropertyQualifier { get; set; }
  }
}
