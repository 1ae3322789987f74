using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc />
  [Serializable]
  public class SetDisplayNameConceptPropertySourceRequest : WebApiRequest, ISetDisplayNameConceptPropertySourceRequest
  {
    /// <inheritdoc />
    public string NewDisplayName { get; set; } = string.Empty;

    /// <inheritdoc />
    public IIdentifiableObject ConceptPropertySource { get; set; }
  }
}
