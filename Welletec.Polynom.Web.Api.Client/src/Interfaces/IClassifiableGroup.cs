/*
 * A classifiable group within a catalog: references to its parent catalog and parent group, an
 * object count, a flag for whether it holds objects, and a create/delete access flag.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassifiableGroup))]
  public interface IClassifiableGroup : IClassifiableObject, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAccessRight, IHaveIcon, INamedObject, IHaveName, IHaveDescription, IStructureItem
  {
    int Count { get; set; }
    bool CreateDeleteAccess { get; set; }
    bool HasObjects { get; set; }
    IIdentifiableObject ParentCatalog { get; set; }
    IIdentifiableObject ParentGroup { get; set; }
  }
}
