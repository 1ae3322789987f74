/*
 * A name paired with a value that is itself an identifier reference, so the value points at
 * another object instead of holding data inline.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AdditionalProperties))]
  public interface IAdditionalProperties
  {
    string Name { get; set; }
    IIdentifiableObject Value { get; set; }
  }
}
