/*
 * Flag contract for objects that may be system objects, serialized through the registered
 * CanBeSystemObject model from the plugin contracts.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CanBeSystemObject))]
  public interface ICanBeSystemObject
  {
    bool IsSystemObject { get; set; }
  }
}
