using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RestrictedListRole : AccessControlObject, IRestrictedListRole
  {
    /// <inheritdoc/>
    public string Name { get; set; } = string.Empty;

    /// <inheritdoc/>
    public IIdentifiableObject RestrictedList { get; set; }

    /// <inheritdoc/>
    public IIdentifiableObject Role { get; set; }

    /// <inheritdoc/>
    public bool Value { get; set; }
  }
}
