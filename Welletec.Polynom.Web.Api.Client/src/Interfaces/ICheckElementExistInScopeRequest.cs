/*
 * Request asking whether an element exists within a scope formed by a link definition end and a
 * property owner, both sent as identifier references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CheckElementExistInScopeRequest))]
  public interface ICheckElementExistInScopeRequest : IWebApiRequest
  {
    IIdentifiableObject LinkDefinitionEnd { get; set; }
    IIdentifiableObject PropertyOwner { get; set; }
  }
}
