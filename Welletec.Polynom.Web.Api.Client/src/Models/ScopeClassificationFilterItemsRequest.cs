using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ScopeClassificationFilterItemsRequest : IScopeClassificationFilterItemsRequest
  {
    /// <inheritdoc />
    [JsonInclude]
    public List<IScopeData> Scopes { get; set; } = new();
  }
}
