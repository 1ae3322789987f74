/*
 * Request that sets a new password for the object given by identifier reference, with the password
 * carried as a string.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ChangePasswordRequest))]
  public interface IChangePasswordRequest : IWebApiRequest
  {
    IIdentifiableObject Identifier { get; set; }
    string Password { get; set; }
  }
}
