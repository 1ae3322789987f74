using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ScopeClassificationNodeRequest : WebApiRequest, IScopeClassificationNodeRequest
  {
    /// <inheritdoc />
    [JsonInclude]
    public IIdentifiableObject NodeObject { get; set; } = default!;
  }
}
