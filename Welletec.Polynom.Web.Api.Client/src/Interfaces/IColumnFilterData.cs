/*
 * Filter entry for a table column: the property qualifier and the value to filter by, both sent as
 * identifier references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ColumnFilterData))]
  public interface IColumnFilterData
  {
    IIdentifiableObject PropertyQualifier { get; set; }
    IIdentifiableObject Value { get; set; }
  }
}
