/*
 * An assortment instance element that takes on naming, classification, applicability, access
 * control, icon, document ownership and property-value ownership contracts, and adds designation
 * parts and a parts flag.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AssortmentInstance))]
  public interface IAssortmentInstance : IElement, IAbleToBeRecent, IHaveName, IApplicableObject, IHaveApplicability, INamedObject, IIdentifiableObject, IClassifiableObject, IAccessControlObject, IHaveWriteAccess, IHaveAccessRight, IHaveIcon, IDocumentOwner, IHaveId, IPropertyValueOwner
  {
    /// <summary>
    /// The designation is stored as four separate strings: prefix, upper part, lower part and
    /// postfix.
    /// </summary>
    string DesignationLowerPart { get; set; }
    string DesignationPostfix { get; set; }
    string DesignationPrefix { get; set; }
    string DesignationUpperPart { get; set; }
    bool HasParts { get; set; }
  }
}
