/*
 * Per-user options tied to restricted lists, on top of the access-control and identity contracts.
 * Two flags cover the all-lists and no-lists cases, and the list holds options for individual
 * restricted lists.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AdditionalUserOptions))]
  public interface IAdditionalUserOptions : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    bool IsSuitableForAllRestrictedLists { get; set; }
    bool IsWithoutAllRestrictedLists { get; set; }
    List<IUserOptionsForRestrictedList> UserOptionsForRestrictedLists { get; set; }
  }
}
