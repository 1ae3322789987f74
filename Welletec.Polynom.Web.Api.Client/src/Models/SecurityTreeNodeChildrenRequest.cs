using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc /> 
  [Serializable]
  public class SecurityTreeNodeChildrenRequest : SecurityTreeRequest, ISecurityTreeNodeChildrenRequest
  {
    /// <inheritdoc/>
    [JsonInclude]
    public IIdentifiableObject ParentNodeObject { get; set; } = default!;
  }
}
