using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  /// <summary>
  /// Unknown derived types fall back to the base; CanBeSystemObject is registered.
  /// </summary>
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CanBeSystemObject))]
  public interface ICanBeSystemObject
  {
    bool IsSystemObject { get; set; }
  }
}
