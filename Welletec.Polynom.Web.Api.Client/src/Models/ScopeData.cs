using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ScopeData : IScopeData
  {
    /// <inheritdoc />
    public Optional<IIdentifiableObject> Identifier { get; set; }
    /// <inheritdoc />
    public Optional<string> Location { get; set; }
  }
}
