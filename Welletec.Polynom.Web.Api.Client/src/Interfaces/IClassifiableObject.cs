/*
 * Base contract for classifiable objects: a named, iconed, access-controlled identifiable object
 * plus a path given as a list of named objects.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassifiableObject))]
  public interface IClassifiableObject : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAccessRight, IHaveIcon, INamedObject, IHaveName
  {
    List<INamedObject> Path { get; set; }
  }
}
