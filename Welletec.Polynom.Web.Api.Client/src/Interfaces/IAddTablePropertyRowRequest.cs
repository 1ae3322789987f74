/*
 * Contract for a request that adds a row to a table property, naming the concept, definition and
 * owner by identifier reference.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Serializing through this interface writes the registered model's own members, and any
  /// unregistered implementation falls back to the interface's members instead of failing.
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AddTablePropertyRowRequest))]
  public interface IAddTablePropertyRowRequest : IWebApiRequest
  {
    IIdentifiableObject Concept { get; set; }
    IIdentifiableObject Definition { get; set; }
    IIdentifiableObject Owner { get; set; }
  }
}
