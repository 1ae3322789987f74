using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RtfPropertyValueRequest : IdentifierRequest, IRtfPropertyValueRequest
  {
    /// <inheritdoc/>
    public string? Value { get; set; }
  }
}
