/*
 * A node of a classification tree that combines tree-node, applicability, system-object and
 * classification access-right contracts, with a flag telling whether the node has objects.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ClassificationTreeNode))]
  public interface IClassificationTreeNode : IApplicableTreeNode, IHaveApplicability, ITreeNode, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, ICanBeSystemObject, IClassificationAccessRight, IHaveAccessRight, IHaveIcon, INamedObject, IHaveName
  {
    bool HasObjects { get; set; }
  }
}
