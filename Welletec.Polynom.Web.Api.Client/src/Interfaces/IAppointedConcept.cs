/*
 * A concept appointed by another named object, with its position among that appointer's concepts
 * and state flags; it can also be marked as a system object.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AppointedConcept))]
  public interface IAppointedConcept : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, ICanBeSystemObject
  {
    INamedObject Concept { get; set; }
    INamedObject ConceptAppointer { get; set; }
    bool? IsDisabled { get; set; }
    bool? IsInheritable { get; set; }
    /// <summary>
    /// IsInherited is the only non-nullable flag here, so it always carries a value, while the
    /// other flags may be null.
    /// </summary>
    bool IsInherited { get; set; }
    bool? IsMandatory { get; set; }
    bool? IsPredefined { get; set; }
    int Position { get; set; }
  }
}
