/*
 * A classification object that is applicable, named, classifiable and access-controlled, with an
 * extra reference to an entity given by identifier.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassificationObject))]
  public interface IClassificationObject : IApplicableObject, IHaveApplicability, INamedObject, IHaveName, IIdentifiableObject, IClassifiableObject, IAccessControlObject, IHaveWriteAccess, IHaveAccessRight, IHaveIcon, IHaveId
  {
    IIdentifiableObject Entity { get; set; }
  }
}
