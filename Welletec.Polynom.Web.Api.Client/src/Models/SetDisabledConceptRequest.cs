using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SetDisabledConceptRequest : WebApiRequest, ISetDisabledConceptRequest
  {
    /// <inheritdoc/>
    public bool IsDisabled { get; set; }

    /// <inheritdoc/>
    public IIdentifiableObject AppointedConcept { get; set; }

    /// <inheritdoc/>
    public IIdentifiableObject ConceptAppointer { get; set; }
  }
}
