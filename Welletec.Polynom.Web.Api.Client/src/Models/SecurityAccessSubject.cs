using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc />
  [Serializable]
  public class SecurityAccessSubject : SecurityElement, ISecurityAccessSubject
  {
    /// <inheritdoc/>
    public string Id { get; set; } = string.Empty;
  }
}
