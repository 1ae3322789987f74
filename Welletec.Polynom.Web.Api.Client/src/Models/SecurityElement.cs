using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc />
  [Serializable]
  public class SecurityElement : AccessControlObject, ISecurityElement
  {
    /// <inheritdoc />
    public string Code { get; set; } = string.Empty;

    /// <inheritdoc />
    public string? Description { get; set; }

    /// <inheritdoc/>
    public string ExternalId { get; set; } = string.Empty;
  }
}
