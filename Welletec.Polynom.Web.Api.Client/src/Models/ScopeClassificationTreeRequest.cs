using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ScopeClassificationTreeRequest : ClassificationTreeRequest, IScopeClassificationTreeRequest
  {
    /// <inheritdoc />
    [JsonInclude]
    public List<IScopeData> Scopes { get; set; } = new();

    /// <inheritdoc/>
    [JsonInclude]
    public bool UseLinkInstance { get; set; }
  }
}
