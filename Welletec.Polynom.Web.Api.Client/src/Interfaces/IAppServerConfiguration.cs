/*
 * Address and port of an application server, both held as strings, so the port is kept as text
 * rather than as a number.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AppServerConfiguration))]
  public interface IAppServerConfiguration
  {
    string Address { get; set; }
    string Port { get; set; }
  }
}
