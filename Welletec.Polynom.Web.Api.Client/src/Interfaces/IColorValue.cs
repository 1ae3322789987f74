/*
 * A color value made of four byte members, so each member is limited to 0 through 255 by its type.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ColorValue))]
  public interface IColorValue
  {
    byte A { get; set; }
    byte B { get; set; }
    byte G { get; set; }
    byte R { get; set; }
  }
}
