/*
 * Token response from authentication: access and refresh tokens, a token type and an optional
 * expiry. Expires_in is nullable, so a response without it is left as null.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AuthResponse))]
  public interface IAuthResponse
  {
    string Access_token { get; set; }
    int? Expires_in { get; set; }
    string Refresh_token { get; set; }
    string Token_type { get; set; }
  }
}
