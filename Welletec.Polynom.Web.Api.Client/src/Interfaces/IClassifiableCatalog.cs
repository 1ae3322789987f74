/*
 * A classifiable catalog that also serves as a structure item with a class id. It adds an item
 * count and declares the same named-object path as the classifiable object contract it extends.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassifiableCatalog))]
  public interface IClassifiableCatalog : IClassifiableObject, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAccessRight, IHaveIcon, INamedObject, IHaveName, IHaveClassId, IStructureItem
  {
    int Count { get; set; }
    List<INamedObject> Path { get; set; }
  }
}
