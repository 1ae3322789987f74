/*
 * One entry of a classification tree filter: a classification object instance, the scope data it
 * belongs to and whether the entry is selected.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassificationTreeFilterItem))]
  public interface IClassificationTreeFilterItem
  {
    IClassificationObject Instance { get; set; }
    IScopeData Scope { get; set; }
    bool Selected { get; set; }
  }
}
