using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class ScopeClassificationNodeChildrenRequest : ScopeClassificationTreeRequest, IScopeClassificationNodeChildrenRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject ParentNodeObject { get; set; } = default!;
    /// <inheritdoc/>
    public int EndIndex { get; set; }
    /// <inheritdoc/>
    public int StartIndex { get; set; }
  }
}
