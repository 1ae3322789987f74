using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RtfPropertyValue : PropertyValue, IRtfPropertyValue
  {
    /// <inheritdoc/>
    public string? Value { get; set; }
  }
}
