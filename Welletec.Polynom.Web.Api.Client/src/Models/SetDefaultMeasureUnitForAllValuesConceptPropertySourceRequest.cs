using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class SetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest : WebApiRequest, ISetDefaultMeasureUnitForAllValuesConceptPropertySourceRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject ConceptPropertySource { get; set; }
  }
}
